using UnityEngine;

/// <summary>
/// Used to handle the Tandoor station.
/// </summary>
public class meTandoor :  meStationBase {

	/// <summary>
	/// Initialize this instance.
	/// </summary>
	public override void Start ()
	{
		base.Start ();
		
		// set the station defult processing values.
		stationValues =  GetComponentInParent<meTandoorStation>().defaultValue;
		
		// The progress bar is looked up among the children, so it must be placed under this
		// station object.
		progress = GetComponentInChildren<UIKitchenItemProgress>();

		sudioInGame = meAudioController.Instance.getAudioData (gameObject.name);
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
	/// Game over will destroy the waiting gameObjects on station.
	/// </summary>
	public override void OnGameOver ()
	{
		base.OnGameOver ();
	
	}
	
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
			
			// Clearing the parent before setting the new one puts the food straight under refObj;
			// the z of -4 keeps it drawn in front.
			objTransformFood.transform.parent =  null;
			objTransformFood.transform.parent = refObj.transform;
			objTransformFood.transform.localPosition = new Vector3(0,0,-4.0f);
		}else{
			Debug.Log ("obj null");
		}
	
	}

	/// <summary>
	/// Runs the base placement first, then moves the food slightly down at the same depth as the
	/// single-item overload.
	/// </summary>
	public override void TransformItem (GameObject refObj, meFoodItem fItem, Texture2D texture)
	{
		base.TransformItem (refObj, fItem, texture);
		GameObject fobj = fItem.gameObject;
		fobj.transform.localPosition = new Vector3(0f, -0.12f, -4.0f);
	}
	/// <summary>
	/// Applayed to place the gameObject on station.
	/// </summary>
	/// <param name="tItem">OBJ.</param>
	public override void PlaceItemToStation (meFoodItem tItem, bool isSingleProcess) 
	{
		// Check if there's an item is already placed in the station or not.
		if (!isStationAvailable()) {
			// To process the combination the placed item should be cooked state or burning state.
			if (item.currentFoodState == meFoodItem.iStates.COOKED || item.currentFoodState == meFoodItem.iStates.BURENED) {
                // Only cooked items are reported as picked; burned items just switch to the burn
                // texture before the combo check.
                if (item.currentFoodState == meFoodItem.iStates.COOKED)
                {
                    meAnalyticsManager.Instance.reportItemPickAnalytics(item.foodItem.itemName);
                    item.pTextureState = meFoodItem.processState.COOKED;
                }
				if (item.currentFoodState == meFoodItem.iStates.BURENED)
                {
                    item.pTextureState = meFoodItem.processState.BURN;
                }

				CheckForComboProcess (tItem);
				// Moves the tutorial forward only when a cooked or burned item was on the station
				// and the player interacted with it again.
				if(meGameController.controller.isInGameTutorial() || UIRoot.root.tutorial.isTrashTutorial){
					meTutorialHandler.onProcessComplete();
				}
			}
		}


		if (tItem == null) {
			return;
		}
        // During the trash tutorial the new item is never placed, so only the item already on the
        // station can be taken.
        if (!UIRoot.root.tutorial.isTrashTutorial){
            base.PlaceItemToStation(tItem, isSingleProcess);
            meAnalyticsManager.Instance.reportPlaceItemAnalytics(item.foodItem.itemName);
        }

	}

	protected override void ItemPhase (meFoodItem.iStates phase)
	{
		if (item == null) 
		{
			return;
		} 
		base.ItemPhase (phase);
	}
	//---------------------------------------
}
