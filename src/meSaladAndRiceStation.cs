/*
 * Gives cooked food items and combo items a station-specific add-on by swapping their sprite and
 * writing the station id into the item's add-on field. Callers ask alreadyHasAddon whether a list
 * is finished, and SetItemForAddon finds the first eligible item and passes it to TransformItem,
 * so one call changes at most one item. Tutorial progress is reported once a sprite swap succeeds,
 * and for food items the processing sound also plays.
 */
using UnityEngine;
using System.Collections.Generic;

public class meSaladAndRiceStation : MonoBehaviour {
public int processID;
public int stationId;
AudioSource source;
AudioInGame sudioInGame;
public GameObject vfxEffect;

void Start(){
	source = GetComponent<AudioSource>();
	sudioInGame = meAudioController.Instance.getAudioData(gameObject.name);
}
public void activateVfx(){
	if(vfxEffect != null){vfxEffect.SetActive(true);}
}
/// <summary>
/// Returns true only when at least one item carries an add-on and no cooked item lacks one. A
/// cooked item without an add-on ends the scan at once with false, uncooked items without one are
/// skipped, and an empty list gives false.
/// </summary>
public bool alreadyHasAddon(List<meFoodItem> item){
	if(item == null){return false;}
	bool isAddonAvailable = false;
	for(int i=0;i<item.Count;i++){
		if(item[i].coastal_AddOn != 0){
			isAddonAvailable = true;
		}
		else if(item[i].coastal_AddOn == 0 && item[i].currentFoodState == meFoodItem.iStates.COOKED){
			//ToppingRequired
			return false;
		}
	}
	return isAddonAvailable;
}
/// <summary>
/// Stricter than the food-item overload: any combo without an add-on id gives false, whatever its
/// state.
/// </summary>
public bool alreadyHasAddon(List<meComboFoodItem> item){
	if(item == null){return false;}
	bool isAddonAvailable = false;
	for(int i=0;i<item.Count;i++){
		if(item[i].coastalAddonId != 0){
			isAddonAvailable = true;
		}
		else if(item[i].coastalAddonId == 0){
			return false;
		}
	}
	return isAddonAvailable;
}

public void SetItemForAddon(List<meFoodItem> item){
	if(item == null){return;}

	for(int i=0;i<item.Count;i++){
		if(item[i].coastal_AddOn == 0 && item[i].currentFoodState == meFoodItem.iStates.COOKED){
					TransformItem(item[i]);
					break;
				}
			}

}
/// <summary>
/// Unlike the food-item overload, the list is not checked for null here.
/// </summary>
public void SetItemForAddon(List<meComboFoodItem> item){

	for(int i=0;i<item.Count;i++){
			if(item[i].coastalAddonId == 0){
					TransformItem(item[i]);
					break;
				}
			}
}
void TransformItem(meFoodItem thisItem){
	if(thisItem == null){return;}

			if(thisItem.coastal_AddOn == 0 && thisItem.currentFoodState == meFoodItem.iStates.COOKED){
			Sprite sTexture = Sprite.Create(meCoastalAdons.instance.getCostalAdonTexture(thisItem.foodItem.itemId,stationId),
										  new Rect(0f,0f,128f,128f),new Vector2(.5f,.5f));
			
			if(sTexture != null){
				thisItem.transform.GetComponent<SpriteRenderer>().sprite = sTexture;
				// Writing stationId here is what makes later alreadyHasAddon and SetItemForAddon
				// calls treat this item as finished, so it is not changed twice.
				thisItem.coastal_AddOn = stationId;
				if(meGameController.controller.isInGameTutorial() || UIRoot.root.tutorial.isTrashTutorial){
					meTutorialHandler.onProcessComplete();
				 }
				if(sudioInGame != null){
					meAudioController.Instance.PlayLocationAudio(source,sudioInGame.processingClip,false);
				}
			}
			}
		
}

void TransformItem(meComboFoodItem thisItem){
	if(thisItem == null){return;}

	// A combo takes this station's add-on only if its combo definition names this station, and
	// only once.
	if(thisItem.comboItem.coastal_AddOn == stationId && thisItem.coastalAddonId == 0){
		Sprite sTexture = Sprite.Create(thisItem.comboItem.comboTextureWithAdOns,new Rect(0f,0f,128f,128f),new Vector2(.5f,.5f));
		
		if(sTexture != null){
			thisItem.transform.GetComponent<SpriteRenderer>().sprite = sTexture;
			thisItem.coastalAddonId = stationId;
			if(meGameController.controller.isInGameTutorial() || UIRoot.root.tutorial.isTrashTutorial){
					meTutorialHandler.onProcessComplete();
				 }
		}
	}
	
}

void ResetOtherItems(meFoodItem currentItem){
	GameObject parentObj = currentItem.gameObject.transform.parent.gameObject;
	meFoodItem[] fItems = parentObj.GetComponentsInChildren<meFoodItem>();
	foreach (meFoodItem items in fItems)
	{
		if(items.gameObject.transform.childCount == 0 ){
			items.gameObject.SetActive(false);
		}
	}
}
}
