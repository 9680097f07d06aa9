/*
 * Runs a tawa cooking station. At start it reads default processing values from the parent
 * meTawaStation, finds an "Effects" child that ApplyStationEffects shows or hides with
 * enabledStation, and then runs the base food processing every frame. When new items are placed
 * while the station holds cooked or burned food, the held food's texture state is set first and a
 * combination is tried before the base placement. The transform overrides put food at fixed local
 * offsets on its new parent.
 */
using UnityEngine;

/// <summary>
/// Used to handle tawa station.
/// </summary>
public class meTawa  : meStationBase {
	
	
	private UnityEngine.Transform effects;
	
	/// <summary>
	/// Initialize this instance.
	/// </summary>
	public override void Start ()
	{
		base.Start ();
		
		// set the station defult processing values.
			stationValues =  GetComponentInParent<meTawaStation>().defaultValue;
		
		progress = GetComponentInChildren<UIKitchenItemProgress>();
		
		sudioInGame = meAudioController.Instance.getAudioData (gameObject.name);
		
		FindEffects();
	}
	
	private void FindEffects ()
	{
		// Find returns null when no child has this name, and ApplyStationEffects uses the result
		// unchecked, so the child must exist.
		effects = transform.Find ("Effects");
	}

	public override void ApplyStationEffects ()
	{
		if(enabledStation)
		{
			effects.gameObject.SetActive(true);
		}else
		{
			effects.gameObject.SetActive(false);
		}
	}

	public override void Update ()
	{
		FoodProcess();
	}

	void FoodProcess ()
	{
		base.FoodProcess ();
	}
	
	//---------------------------------------
	// Will be over ride each child class.

	/// <summary>
	/// Transforms the item.
	/// - create the transform parent of the item to the container refernce.
	/// </summary>
	/// <param name="refObj">Reference object.</param>
	public override void TransformItem (GameObject refObj)
	{
		if (refObj == null) 
		{
			return;
		}
		
		GameObject objTransformFood = getObjFromStation();
		
		if (objTransformFood != null && refObj != null) {
			
			// Assigning parent keeps the world position, so the local position is set explicitly
			// afterwards.
			objTransformFood.transform.parent =  null;
			objTransformFood.transform.parent = refObj.transform;
			objTransformFood.transform.localPosition = new Vector3(0.0f, 0.16f , -0.7f);
		}else{
			Debug.Log ("obj null");
		}
	}

	public override void TransformItem (GameObject refObj, meFoodItem fItem, Texture2D texture)
	{
		base.TransformItem (refObj, fItem, texture);
		GameObject fobj = fItem.gameObject;
		// Replaces whatever local position the base call set, so food placed on a combined object
		// sits lower at the same depth.
		fobj.transform.localPosition = new Vector3(0f, -0.12f, -0.7f);
	}

	private void SetItemStatus (meFoodItem[] fItems) {
		foreach (meFoodItem fItem in fItems) {
			if (fItem.currentFoodState == meFoodItem.iStates.COOKED) {
				fItem.pTextureState = meFoodItem.processState.COOKED;
			}
			if (fItem.currentFoodState == meFoodItem.iStates.BURENED) {
				fItem.pTextureState = meFoodItem.processState.BURN;
			}
		}
	}

	/// <summary>
	/// The state is read from the station's item field, not from the argument; the only caller
	/// passes item, so both refer to the same object.
	/// </summary>
	private void SetItemStatus (meFoodItem fItems) {
		
		if (item.currentFoodState == meFoodItem.iStates.COOKED) {
			fItems.pTextureState = meFoodItem.processState.COOKED;
		}
		if (item.currentFoodState == meFoodItem.iStates.BURENED) {
			fItems.pTextureState = meFoodItem.processState.BURN;
		}
	}

	public override void PlaceItemToStation (meFoodItem[] tItem) {
		
		if (!isStationAvailable()) {
			
			// A single held item takes precedence, and multipleItems is checked only when item is
			// null.
			if (item != null && (item.currentFoodState == meFoodItem.iStates.COOKED  || item.currentFoodState == meFoodItem.iStates.BURENED)) {
				SetItemStatus(item);
				CheckForComboProcess(tItem, true);
				if(meGameController.controller.isInGameTutorial() || UIRoot.root.tutorial.isTrashTutorial){
					meTutorialHandler.onProcessComplete();
				}
			} else if (this.multipleItems != null) {
				// The first element's state decides for the whole array, so the array must be
				// non-empty.
				if (multipleItems[0].currentFoodState == meFoodItem.iStates.COOKED || multipleItems[0].currentFoodState == meFoodItem.iStates.BURENED ) {
					SetItemStatus(multipleItems);
					CheckForComboProcess(tItem, true);
					if(meGameController.controller.isInGameTutorial() || UIRoot.root.tutorial.isTrashTutorial){
						meTutorialHandler.onProcessComplete();
					}
				}
			} 
		}
		
		// The combination step above runs even when tItem is null; only the base placement is
		// skipped.
		if (tItem == null) {
			return;
		}

        base.PlaceItemToStation(tItem);
    
	} 
	
	protected override void ItemPhase (meFoodItem.iStates phase)
	{
		// With no single item held, the base phase handling is skipped even if multipleItems holds
		// food.
		if (item == null) 
		{
			return;
		} 
		base.ItemPhase (phase);
	}
	//---------------------------------------
}
