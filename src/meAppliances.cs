/*
 * Keeps serializable appliance name and id records in a ScriptableObject list, with lookup by id
 * and an editor context-menu action that appends default entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class meAppliances {
    public string name;
    public int id;
    public meAppliances() {
        name = "Enter Name";
        id = 0;
    }
}
public class meAppliancesInfoList : ScriptableObject {
    public List<meAppliances> appliancesList;
    /// <summary>
    /// Returns the first entry with a matching id, so later duplicates are never returned; no match
    /// gives null.
    /// </summary>
    public meAppliances getInfo(int id) {
        foreach (meAppliances info in appliancesList) {
            if (info.id == id) {
                return info;
            }
        }
        return null;
    }
    [ContextMenu("Add Item")]
    public void AddItem() {
        if (appliancesList == null) {
            appliancesList = new List<meAppliances>();
            appliancesList.Add(new meAppliances());
        }
        else {
            appliancesList.Add(new meAppliances());
        }
    }
}
