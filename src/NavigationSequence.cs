/*
 * Keeps an ordered list of UI root objects in which the last entry is the current screen.
 * RemoveThisAndOpenLastPopUp drops that entry, remembers its name and tells the new last root to
 * show itself. The remembered name selects the reverse transition when the screen being left was
 * "UIPreLevelSelection". Returning to "UIHomeScreen" also refreshes its cuisine display and
 * continue button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class NavigationSequence
{
    public List<GameObject> rootObjs;

    private string lastObjectRemoved = string.Empty;

    public void Add(GameObject obj)
    {
        this.rootObjs.Add(obj);
    }

    public GameObject LastRoot
    {
        get
        {
            GameObject result;
            if (this.rootObjs.Count > 0)
            {
                result = this.rootObjs[this.rootObjs.Count - 1];
            }
            else
            {
                result = null;
            }
            return result;
        }
    }

    /// <summary>
    /// Scans from the front, so it returns the earliest active root rather than the last one, or
    /// null when none is active.
    /// </summary>
    public GameObject getActiveRoots()
    {
        GameObject result;
        for (int i = 0; i < this.rootObjs.Count; i++)
        {
            if (this.rootObjs[i].activeSelf)
            {
                result = this.rootObjs[i];
                return result;
            }
        }
        result = null;
        return result;
    }

    public void RemoveThisAndOpenLastPopUp()
    {
        this.lastObjectRemoved = string.Empty;
        if (this.LastRoot != null)
        {
            this.lastObjectRemoved = this.LastRoot.name;
            this.rootObjs.Remove(this.LastRoot);
        }
        // LastRoot is read again after the removal, so this is now the entry beneath the removed
        // one. An emptied list skips everything.
        if (this.LastRoot != null)
        {
            if (this.LastRoot.name == "UIHomeScreen")
            {
                UIRoot.root.homeScreen.OnCurrentCuisine();
                // Continue is disabled only for Northen at level 2 or below. For example, level 3
                // enables it.
                if (meGameController.CurrentCusine == EnumCusine.Northen && meGameController.CuisineInfo.currentLevel <= 2)
                {
                    UIRoot.root.homeScreen.continueButton.interactable = false;
                }
                else
                {
                    UIRoot.root.homeScreen.continueButton.interactable = true;
                }
            }
            this.SendMessageToRoot(this.LastRoot);
        }
    }

    private void SendMessageToRoot(GameObject lastObj)
    {
        // Relies on lastObjectRemoved having just been set by RemoveThisAndOpenLastPopUp.
        if (this.lastObjectRemoved == "UIPreLevelSelection")
        {
            this.LastRoot.SendMessage("ShowRootReverse");
        }
        else
        {
           this.LastRoot.SendMessage("ShowRoot");
        }
    }
}
