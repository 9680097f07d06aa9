/*
 * Declares the chopping-pot and tandoor scene slots for the northern kitchen.
 */
using UnityEngine;

public class meNorthernKitchenController : meKitchenControllerBase
{
    public GameObject[] choppingStoragePot = new GameObject[4];

    public GameObject[] tandoorStationSpcae = new GameObject[4];
}
