/*
 * Holds two Inspector-assigned lists of Image references, icons and countIcons, for a pack set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


#pragma warning disable 0219, 0414
public class packSetInfo : MonoBehaviour
{
    public List<Image> icons=new List<Image>();
    public List<Image> countIcons=new List<Image>();
}
