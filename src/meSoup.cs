/*
 * Runs a soup station driven by a Spine animation. Placing an item plays the fill animation, and
 * once base processing marks it cooked, each frame's check moves it to a serving position, closes
 * the cover and plays the pour-out animation a single time. Picking up turns the soup object into
 * a meDrink that carries drinkID, either into a free hand or by swapping with the item the player
 * holds.
 */
using UnityEngine;

public class meSoup : meStationBase
{		
	public Spine.Unity.SkeletonAnimation animObject;
	public int drinkID;	
	public override void Start()
	{
		base.Start();	
		progress = GetComponentInChildren<UIKitchenItemProgress>();		
		this.stationValues = GetComponent<meSoupStation>().defaultValue;
		animObject.state.SetAnimation(0, "EmptyAnim", false);
		source = GetComponent<AudioSource>();
		sudioInGame = meAudioController.Instance.getAudioData(gameObject.name);
	}
	
	public override void OnGameOver()
	{
		base.OnGameOver();
		animObject.state.SetAnimation(0, "EmptyAnim", false);
	}
	
// Update is called once per frame
	public override void Update()
		{		
			this.NoBurnProcess();
		}
	
	
	/// <summary>
	/// isDone limits the finishing steps to one run per placed item; PlaceItemToStation clears it
	/// for the next item.
	/// </summary>
	void NoBurnProcess()
	{
		base.NoBurnProcess();
		if(itemOnStation && item.currentFoodState == meFoodItem.iStates.COOKED && !isDone)
			{
				GameObject tObj = getObjFromStation();
				if(tObj != null){
					tObj.transform.localPosition = new Vector3(0.16f, -1.51f, 0.1f);
				}
				isDone = true;
				SetCoverStatus(true);										 
				animObject.state.SetAnimation(0, "SoupOutAnim", false);
				if(meGameController.controller.isInGameTutorial() || UIRoot.root.tutorial.isTrashTutorial){
					meTutorialHandler.onProcessComplete();
				}
			}		
	}
	
	#region ITEM_TRANSFORM
	public override void TransformItem (GameObject refObj, meFoodItem fItem, Texture2D texture)
	{
		base.TransformItem(refObj, fItem,texture);
		GameObject cObj = fItem.gameObject;
				// Multiplying by 0.7 scales whatever the base call left, so the final size depends
				// on that scale.
				cObj.transform.localScale *= 0.7f;
				cObj.transform.localPosition = new Vector3(0,0.27f,0f);	
				SetCoverStatus(false);
	}
	public override void TransformItem(GameObject refObj)
	{	
		if(refObj == null){
			return;
		}		
		GameObject cObj = getObjFromStation();
		if(cObj != null && refObj != null){			
			cObj.transform.parent = null;			
			cObj.transform.parent = refObj.transform;
			cObj.transform.localPosition = new Vector3(0,0.12f,-0.33f);
			cObj.transform.localScale = new Vector3(1,1,1);
			// The meFoodItem is replaced by a meDrink carrying drinkID as its pid; Destroy takes
			// effect at the end of the frame, so both components exist briefly.
			Destroy(cObj.GetComponent<meFoodItem>());
			meDrink drink = cObj.AddComponent<meDrink>();
			drink.pid = drinkID;
		}
	}
	public override void TransformItem (GameObject[] hObj, bool isMultiple, bool isCookedAndBurn)
	{
		base.TransformItem (hObj, isMultiple, isCookedAndBurn);
		Destroy(hObj[0].GetComponent<meFoodItem>());
		meDrink drink = hObj[0].AddComponent<meDrink>();
		drink.pid = drinkID;
	}
	#endregion ITEM_TRANSFORM
	#region PLACE_ON_STATION
	public override void PlaceItemToStation (meFoodItem tItem, bool isNoBurn)
	{
		// When the station is occupied, a cooked or burnt item is handed over first; then, if
		// tItem is not null, placement goes on whether or not the station was cleared.
		if(!isStationAvailable())
		{
			if(item.currentFoodState == meFoodItem.iStates.COOKED || item.currentFoodState == meFoodItem.iStates.BURENED)
			{
				if(item.currentFoodState == meFoodItem.iStates.COOKED){
					// Cooked soup is tagged with the cooked texture state before pickup.
					item.pTextureState = meFoodItem.processState.COOKED;
				}
				PickupFromStation(tItem);
				if(meGameController.controller.isInGameTutorial() || UIRoot.root.tutorial.isTrashTutorial){
					meTutorialHandler.onProcessComplete();
				}
			}				
		}
		if(tItem == null){
			return;
		}
		isDone = false;
		base.PlaceItemToStation(tItem, isNoBurn);
		animObject.state.SetAnimation(0, "SoupFillAnim", false);
	}
	#endregion PLACE_ON_STATION
	
	#region REST_FOR_MULTIPLE_ITEMS
	void PickupFromStation(meFoodItem thisItem)
	{
		// With a free hand the station is cleared; otherwise the held item is swapped in, so the
		// station keeps an item and itemOnStation stays true.
		if(!meContainer.isPlayerHandsFull()){
			TransformItem(container.getPlayerHand());
			itemOnStation = false;
			item = null;
			progress.StopProgressBar();
		}
		else if(thisItem != null){
			progress.StopProgressBar();
			GameObject[] clones = ReplaceItemsWithHands(thisItem);					
			TransformItem(clones,true,true);
			if(sudioInGame != null){
				meAudioController.Instance.PlayLocationAudio(source,sudioInGame.processingClip,true);
			}
		}
	}
	#endregion REST_FOR_MULTIPLE_ITEMS
}
