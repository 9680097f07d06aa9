using UnityEngine;

/// <summary>
/// Used to handle the Items that are served in a customer.
/// </summary>
public class meSupplements: MonoBehaviour {

}
