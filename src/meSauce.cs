/*
 * Runs a sauce station that processes an array of food items in one step instead of over time.
 * SetItem first resolves whatever already sits on the station: it checks for a combo with the
 * container's cooked items, and otherwise moves that item to a free hand or swaps it with the
 * incoming item. MultipleProcessing then hides the items' sprites and applies the texture for
 * processID, and OnPrcessingFinish shows them again, marks them processed and sends the station's
 * child items to the player's hand. A static reference to the last started instance backs RawName.
 */
using UnityEngine;
using System.Collections.Generic;

public class meSauce : meStationBase
{
	/// <summary>
	/// Set in Start, so RawName reflects the most recently started sauce station and throws if none
	/// has started.
	/// </summary>
	private static meSauce refScript;	
	private meSauceStation chSTation;	
	private string rawItemname;
	public static string RawName{
		get{
			return refScript.rawItemname;
	}
	}
	private meFoodItem[] itemsToProcess;
	/// <summary>
	/// True when SetItem swapped the station item with the incoming one; MultipleProcessing then
	/// leaves the plates active.
	/// </summary>
	private bool isReplacing  = false;
	private meFoodItem itemInChild;
	
	public override void Start()
	{
		base.Start();
		refScript = this;
		source = GetComponent<AudioSource>();
		progress = GetComponentInChildren<UIKitchenItemProgress>();
		sudioInGame = meAudioController.Instance.getAudioData(gameObject.name);
	}
	public override void SetInitValues(bool enable)
	{
		base.SetInitValues(enable);
		StartModule();		
			this.enabledStation = enable;		
	}
	public void StartModule()
	{
		meIndoChinakitchenController ctrler = (meIndoChinakitchenController)meSectionGeomatry.geomatry.kitchenController;
						
		this.chSTation = this.gameObject.GetComponent<meSauceStation>();
		progress = GetComponentInChildren<UIKitchenItemProgress>();
	}
	public override void Update()
	{
		base.Update();
	}
	public override void OnDisable(){
		base.OnDisable();
		Events.onGameOver -= OnGameOver;
	}
	public override void OnEnable(){
		base.OnEnable();
		Events.onGameOver += OnGameOver;
	}
	public override void OnGameOver(){
		base.OnGameOver();
		isBusy = false;
		itemsToProcess = null;
		isReplacing = false;
	}
	public void SetItem(meFoodItem[] iTem)
	{
		meFoodItem fItem = GetComponentInChildren<meFoodItem>();
		GameObject[] clones = null;
		isReplacing = false;
		if(fItem != null){
			if(container == null){
				container = meContainer.Contain;
			}
			// CheckItemForCombo has side effects: on a match it builds the combined dish and
			// destroys the station objects, so this call also performs the combo.
			bool isCombination = CheckItemForCombo();
			if(!meContainer.isPlayerHandsFull() && !isCombination){
				TransformItem(container.getPlayerHand(),true);
			}
			else if(iTem != null && !isCombination)
			{
				isReplacing = true;
				clones = ReplaceItemsWithHands(iTem[0]);
				TransformItem(clones,true,true);
			}
			if(meGameController.controller.isInGameTutorial()){
				meTutorialHandler.onProcessComplete();
			}
			
		}
		itemsToProcess = iTem;	
		// A null or empty array stops here after any existing item was handled; a null entry
		// anywhere also stops before processing, while itemsToProcess stays set.
		if( itemsToProcess == null || itemsToProcess.Length == 0){
			return;
		}
		if(iTem.Length > 0){
			rawItemname = itemsToProcess[0].foodItem.rawItemName;
			for(int i=0;i<itemsToProcess.Length;i++)
			{
				if(itemsToProcess[i] == null){
					return;
				}
			}

			MultipleProcessing();
		}
	}


	public void MultipleProcessing()
	{
		if(!isReplacing){
			meContainer.DeactivatePlates(itemsToProcess[0]);
		}
		for(int i = 0;i<itemsToProcess.Length;i++)
		{
			itemsToProcess[i].gameObject.GetComponent<SpriteRenderer>().enabled = false;
			TransformItem(this.gameObject, itemsToProcess[i], itemsToProcess[i].foodItem.getTextureForThisProcess(processID));
		}			
		MultipleChoppingDone();
	}

	void MultipleChoppingDone(){
		if(meGameController.controller.isInGameTutorial())
		meTutorialHandler.onTutorialStationProcessed();
		// Outside gameplay and tutorial states the items stay hidden and are not marked processed.
		if(meGameController.controller.isGameStateInGame() || meGameController.controller.isInGameTutorial())
		 OnPrcessingFinish();
	}

	void OnPrcessingFinish(){
		if(itemsToProcess == null){
			return;
		}
		for(int i=0;i<itemsToProcess.Length;i++){
			itemsToProcess[i].gameObject.GetComponent<SpriteRenderer>().enabled = true;
			itemsToProcess[i].ProcessDone(processID);
		}
		if(container == null){
				container = meContainer.Contain;
			}
			// Unless a combo consumed the station item, every meFoodItem still under the station
			// moves to the player's hand.
			if(getItem() != null && !CheckItemForCombo()){
				TranformItem(container.getPlayerHand());
			}	
	}
	public meFoodItem getItem(){		
		itemInChild = GetComponentInChildren<meFoodItem>();
		if(itemInChild != null){
			return itemInChild;
		}
		else{
			return null;
		} 		
	}
	public void TranformItem(GameObject obj)
	{
		meFoodItem[] fItem = GetComponentsInChildren<meFoodItem>();
		if(obj == null || fItem == null){
			return;
		}
	    
		for(int i=0;i<fItem.Length;i++){
			// Item ids 19 to 22 map in order to drink ids 0 to 3; other ids keep their current
			// drink id.
			if(fItem[i].foodItem.itemId == 19){
				fItem[i]._indoChinaDrinkId = 0;
			}else if(fItem[i].foodItem.itemId == 20){
				fItem[i]._indoChinaDrinkId = 1;
			}else if(fItem[i].foodItem.itemId == 21){
				fItem[i]._indoChinaDrinkId = 2;
			}
			else if(fItem[i].foodItem.itemId == 22){
				fItem[i]._indoChinaDrinkId = 3;
			}
			fItem[i].gameObject.transform.parent = null;
			fItem[i].gameObject.transform.parent = obj.transform;
			fItem[i].gameObject.transform.localPosition = new Vector3(0f,0f,-0.5f);
		}
		
		if(meGameController.controller.isInGameTutorial())
		meTutorialHandler.onProcessComplete();
		
	}
	public void TransformItem(GameObject combinedObj, GameObject refObj, Texture2D image)
	{
		GameObject cObj = combinedObj;
		if(cObj != null && refObj != null){
			cObj.transform.parent = null;
			if(image != null){
			Sprite spriteTexture = LevelConfigure.getInstance.getSpriteFromTexture(image);
			cObj.GetComponent<SpriteRenderer>().sprite = spriteTexture;
			}
			cObj.transform.parent = refObj.transform;
			cObj.transform.localPosition = new Vector3(0f,0f,-0.5f);
		}
		cObj.transform.localScale = Vector3.one * 0.95f;
	}
	/// <summary>
	/// Returns whether the station item forms a combo with a cooked item in the container. On a
	/// match it creates the combo dish in the hand holding the matching item, then destroys the
	/// station objects and that cooked item, so both source items are gone.
	/// </summary>
	public bool CheckItemForCombo()
	{
		List<meFoodItem> processedItems = meContainer.Contain.getCookedItems();
		bool isCombinationAvailable = meCustomerGenerator.CGenerator.isCombinationAvailable(getItem(),processedItems);		
		if(isCombinationAvailable){		
		GameObject obj = meContainer.Contain.CombineDishes(LevelConfigure.getInstance.getComboItem(meCustomerGenerator.CGenerator.getComboID()));
			GameObject holdingObject = meContainer.Contain.getCookedItemHand(meCustomerGenerator.CGenerator.matchingWithItem.foodItem.itemId);
			TransformItem(obj,holdingObject,meCustomerGenerator.CGenerator.getComboImage());
			DestroyStationObjects();
			GameObject removingObject = meContainer.Contain.getCookedItemByID(meCustomerGenerator.CGenerator.matchingWithItem.foodItem.itemId).gameObject;
			// DestroyImmediate removes the cooked item at once, so later container lookups in the
			// same frame no longer find it.
			DestroyImmediate(removingObject);
			if(meGameController.controller.isInGameTutorial())
		      meTutorialHandler.onProcessComplete();			
		}
		return isCombinationAvailable;
	}

}
