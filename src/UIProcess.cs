/*
 * A serializable UI property that holds two image arrays, one for process icons and one for
 * process images.
 */
using System;
using meUI;
using UnityEngine;
using UnityEngine.UI;


[Serializable]
public class UIProcess : UIProperty
{
    public Image[] processIcons;
    public Image[] processImages;
}
