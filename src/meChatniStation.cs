/*
 * Adds a supplement (add-on) to food. SetItemForAddon finds the first eligible item in a list, and
 * TransformItem instantiates a supplement prefab as its child, marks hasAddOn and reports tutorial
 * progress. A plain food item is eligible when its food type allows an add-on, it has none yet and
 * it is COOKED; such items also get nextPID -1, the location sound and their childless siblings
 * hidden. A combo item only needs its combo type to allow an add-on and none to be present.
 * alreadyHasAddon lets callers check a list first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class meChatniStation : MonoBehaviour{
    public Supplement addOnDetails;
    public int processID;
    public GameObject supplementPrefab;
    public GameObject comboSupplementPrefab;
    AudioSource source;
    AudioInGame sudioInGame;
    void Start() {
        source = gameObject.GetComponent<AudioSource>();
        sudioInGame = meAudioController.Instance.getAudioData(gameObject.name);
    }

    /// <summary>
    /// True only when at least one cooked add-on-capable item has its add-on and no cooked capable
    /// item lacks one; a single lacking item gives false whatever the order. Null or all-ineligible
    /// lists give false.
    /// </summary>
    public bool alreadyHasAddon(List<meFoodItem> item) {
        if (item == null) {
            return false;
        }
        bool hasAddon = false;
        foreach (meFoodItem _item in item) {
            if (_item.foodItem.hasAddOn && _item.hasAddOn && _item.currentFoodState == meFoodItem.iStates.COOKED) {
                hasAddon = true;
            }
            else if (_item.foodItem.hasAddOn && !_item.hasAddOn && _item.currentFoodState == meFoodItem.iStates.COOKED) {
                return false;
            }
        }
        return hasAddon;
    }
    public void SetItemForAddon(List<meFoodItem> item) {
        if (item == null) {
            return;
        }
        // Only the first eligible item is given an add-on per call.
        foreach (meFoodItem _item in item) {
            if (_item.foodItem.hasAddOn && !_item.hasAddOn && _item.currentFoodState == meFoodItem.iStates.COOKED) {
                TransformItem(_item);
                break;
            }
        }
    }
    public void SetItemForAddon(List<meComboFoodItem> item) {
        foreach (meComboFoodItem _item in item) {
            if (_item.comboItem.hasAddOn && !_item.hasAddOn) {
                TransformItem(_item);
                break;
            }
        }
    }

    void TransformItem(meFoodItem thisItem) {
        if (thisItem == null) {
            return;
        }
        if (thisItem.foodItem.hasAddOn && !thisItem.hasAddOn && thisItem.currentFoodState == meFoodItem.iStates.COOKED) {
            GameObject obj = getSupplementObject();
            if (obj != null) {
                obj.transform.parent = thisItem.transform;
                // The supplement sits just in front of the item, at z -0.26, with unit scale.
                obj.transform.localPosition = new Vector3(0f, 0f, -0.26f);
                obj.transform.localScale = Vector3.one;
                thisItem.hasAddOn = true;
                // Runs after the supplement was parented, so the decorated item has a child and
                // stays visible.
                ResetOtherItems(thisItem);
                if (meGameController.controller.isInGameTutorial() || UIRoot.root.tutorial.isTrashTutorial) { 
                    meTutorialHandler.onProcessComplete();
                }
                thisItem.nextPID = -1;
                if (sudioInGame != null) {
                    meAudioController.Instance.PlayLocationAudio(source, sudioInGame.processingClip, false);
                }
            }
            else {
                Debug.Log("obj null");
            }
        }
    }
    void TransformItem(meComboFoodItem thisItem) {
        if (thisItem == null) {
            return;
        }
        // Unlike plain items, combo items need no COOKED state, keep the prefab's scale, and get
        // no nextPID change, sibling hiding or sound.
        if (thisItem.comboItem.hasAddOn && !thisItem.hasAddOn) {
			
            GameObject obj = getSupplementObject(true);
            if (obj != null) {
                obj.transform.parent = thisItem.transform;
                obj.transform.localPosition = new Vector3(0f, 0f, -0.26f);
                thisItem.hasAddOn = true;
                if (meGameController.controller.isInGameTutorial() || UIRoot.root.tutorial.isTrashTutorial){
                    meTutorialHandler.onProcessComplete();
                }
            }
            else {
                Debug.Log("obj null");
            }
        }
    }

    void ResetOtherItems(meFoodItem currentItem) {
        // Requires the item to have a parent. Hides every active meFoodItem under that parent that
        // has no child transforms, including the parent itself if it carries one.
        GameObject parent = currentItem.gameObject.transform.parent.gameObject;
        meFoodItem[] items = parent.GetComponentsInChildren<meFoodItem>();
        foreach (meFoodItem _items in items) {
            if (_items.gameObject.transform.childCount == 0) {
                _items.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Each call instantiates a new object, which the caller must parent or destroy.
    /// </summary>
    public GameObject getSupplementObject(bool isCombo = false) {
        GameObject obj = null;
        if (isCombo) {
            obj = Instantiate(comboSupplementPrefab);
        }
        else {
            obj = Instantiate(supplementPrefab);
        }
        return obj;
    }
	
    #region Classes	
    [Serializable]
    public class Supplement {
        public string sName;
        public SupplementType sType;
        public Texture2D sTexture;
    }
    #endregion
}
