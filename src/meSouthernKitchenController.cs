/*
 * Extends the shared kitchen controller base with an array of tawaStoragePot objects.
 */
using UnityEngine;

public class meSouthernKitchenController : meKitchenControllerBase
{
    public GameObject[] tawaStoragePot;
}
