/*
 * Kitchen controller for the Indo-Chinese layout, with momo and tawa scene slots.
 */
using UnityEngine;

public class meIndoChinakitchenController : meKitchenControllerBase
{
    public GameObject[] momoObjectReference;

    public GameObject[] tawaStationSpcae = new GameObject[4];

    private void Start()
    {
    }

    private void Update()
    {
    }
}
