/*
 * Holds a serialized list of raw item ids, each with an array of upgrade costs. Turns the list
 * into a JSON string through Unity's JsonUtility.
 */
using System.Collections.Generic;
using UnityEngine;

using System;
using System.Xml.Serialization;

public class meFireCuisineRawDataClass : MonoBehaviour
{
    public RawDataList rawDtaList;

    public string createCuisineRawDataObject() 
    {
        string json = JsonUtility.ToJson(rawDtaList);
        return json;
    }

       
}
 
[System.Serializable]
public class RawDataList {
   public List<RawData> rawDataList;
}

[System.Serializable]
public class RawData {
   
    public int rawItemsId;
    public int[] rawItemUpgradeCost;
}
