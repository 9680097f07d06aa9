using UnityEngine;

/// <summary>
/// The customer seats of the current kitchen, each carrying a meSeat.
/// </summary>
public static class meTableRef
{
    public static Transform[] getTableRef()
    {
        GameObject[] seats = meSectionGeomatry.geomatry.kitchenController.customerSeatsSpace;
        Transform[] tables = new Transform[seats.Length];
        for (int i = 0; i < seats.Length; i++)
        {
            tables[i] = seats[i].transform;
        }
        return tables;
    }
}
