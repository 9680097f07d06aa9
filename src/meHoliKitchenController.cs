/*
 * Declares the chopping-pot and tandoor scene slots for a kitchen layout.
 */
using UnityEngine;

public class meHoliKitchenController : meKitchenControllerBase
{
    public GameObject[] choppingStoragePot = new GameObject[4];

    public GameObject[] tandoorStationSpcae = new GameObject[4];
}
