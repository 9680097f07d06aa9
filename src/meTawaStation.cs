using UnityEngine;

/// <summary>
/// Tawa appliance: its tawa spaces are its children (each meTawa reads defaultValue from here);
/// capacity and tutorial times work as on the tandoor.
/// </summary>
public class meTawaStation : meTandoorStation
{
}
