/*
 * Configures a sauce station: unlocks it, copies process time and capacity from the player's
 * upgrade level, and passes the activation flag to the meSauce on the same object.
 * SetCurrentUpgrade overwrites capacity, so DisableifnotAvailforLevel runs after it to zero
 * capacity again for locked stations.
 */
using UnityEngine;

public class meSauceStation : meMiddleBase
{
	public bool isActivated = false;
	public int stationId;

	public void Activate(){
		isActivated = true;
		setStationLocks();
	}
	
	public override void SetValuestoStations(){
			SetCurrentUpgrade();
			GetComponent<meSauce>().SetInitValues(isActivated);
	}
	public override void OnTutorialStart()
	{			
		SetCurrentUpgrade();
	}
	public void SetCurrentUpgrade( ){
		
		// The second argument is the highest valid upgrade index; the returned level indexes
		// upgrades directly, so it must lie between 0 and upgrades.Length - 1.
		PlayerData.ItemUpgrades data = meGameController.controller.GetApplianceUpgrade(processID,upgrades.Length -1);
		int level = data.upgradeLevel;
		defaultValue.processTime = upgrades[level].processTime;
		defaultValue.capacity = upgrades[level].capacity;	
		DisableifnotAvailforLevel();
    }
	public void DisableifnotAvailforLevel()
	{
		if(!isActivated){			
			// Zero capacity and a disabled collider mean a locked station takes no items and
			// receives no collider hits.
			defaultValue.capacity = 0;
			GetComponent<BoxCollider>().enabled = false;
		}
		else{
			GetComponent<BoxCollider>().enabled = true;
		}
	}
	void setStationLocks(){
		Transform lockObj = this.gameObject.transform.Find("Lock");
		if(lockObj != null){
		lockObj.gameObject.SetActive(!isActivated);
		}
	}

	public void SetItemForMixing(GameObject obj)
	{
		meFoodItem[] fItem = GetComponentsInChildren<meFoodItem>();
		if(obj == null || fItem == null){
			return;
		}
		for(int i=0;i<fItem.Length;i++){
			fItem[i].gameObject.transform.parent = null;
			fItem[i].gameObject.transform.parent = obj.transform;
			fItem[i].gameObject.transform.localPosition = new Vector3(0f,0f,-0.5f);
		}		
		if(meGameController.controller.isInGameTutorial())
		meTutorialHandler.onProcessComplete();
	}
}
