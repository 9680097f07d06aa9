/*
 * Serializable record with a plain item or combo item, chosen by isComboitem, plus add-on data.
 */
using System;
using UnityEngine;

[Serializable]
public class iObjects
{
    public meItem item;
    public meComboItem comboItem;
    public bool isComboitem = false;
    public bool hasAddOn = false;
    public int coastal_AddOn;
}
