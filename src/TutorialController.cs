using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Works out the steps of each tutorial and hands them to the overlay (UIRoot.root.tutorial). An
/// in-game tutorial is built from the kitchen objects the tutorial order passes through, a UI
/// tutorial is looked up by id in the data set in the inspector.
/// </summary>
public class TutorialController : MonoBehaviour
{
	[Serializable]
	public class TutorialData
	{
		public int id;
		public DataUnit[] DataUnit;
	}

	/// <summary>
	/// One UI tutorial step: the button to press, the text shown, and the actions run on entry.
	/// </summary>
	[Serializable]
	public class DataUnit
	{
		public GameObject obj;
		public string dialog;
		public TutorialAction[] actions = new TutorialAction[0];
	}

	[Serializable]
	public class TutorialAction
	{
		public ActionObjectType Action;
		public GameObject obj;
		public string Process;
	}

	public enum ActionObjectType
	{
		CustomMethod,
		Active,
		Image,
		Text
	}

	public static TutorialController Instance;

	/// <summary>
	/// Every UI tutorial, each under its own id (2, 3, 10 market; 11, 12, 14, 15 cuisine cards; 16
	/// home).
	/// </summary>
	public TutorialData[] tutorials = new TutorialData[0];

	// Table of the customer seated for the tutorial, kept when the customer appears.
	private meCustomerLocation tutorialLocation;

	private bool isDrinkTutorial;

	private bool isWarmingTutorial;

	// Colliders turned off while the trash tutorial runs, so only the burnt station and the bin
	// take taps.
	private List<BoxCollider> trashColliders = new List<BoxCollider>();

	void Awake()
	{
		Instance = this;
	}

	void OnEnable()
	{
		Events.onCustomerAppear += OnCustomerAppear;
		meTutorialHandler.onTutorialFinish += OnTutorialFinish;
	}

	void OnDisable()
	{
		Events.onCustomerAppear -= OnCustomerAppear;
		meTutorialHandler.onTutorialFinish -= OnTutorialFinish;
	}

	private void OnCustomerAppear()
	{
		foreach (GameObject location in meSectionGeomatry.geomatry.kitchenController.customerLocations)
		{
			meCustomerLocation cLocation = location.GetComponent<meCustomerLocation>();
			if (cLocation.tableRefPoint.GetComponent<meSeat>().getCustomer() != null)
			{
				tutorialLocation = cLocation;
				return;
			}
		}
	}

	/// <summary>
	/// Records the drink and warming tutorials as done once their last step is through.
	/// </summary>
	private void OnTutorialFinish()
	{
		if (isDrinkTutorial)
		{
			meGameController.CuisineInfo.isDrinkTutorialFinish = true;
			isDrinkTutorial = false;
		}
		if (isWarmingTutorial)
		{
			meGameController.CuisineInfo.isWarmingTutorialFinish = true;
			isWarmingTutorial = false;
		}
	}

	public void StartUITutorial(int id)
	{
		foreach (TutorialData data in tutorials)
		{
			if (data.id == id)
			{
				UIRoot.root.tutorial.StartUITutorial(data);
				return;
			}
		}
		Debug.Log("No UI tutorial with id " + id);
	}

	/// <summary>
	/// Steps of the new dish: its raw plate, each station it is cooked on, then the customer's
	/// table.
	/// </summary>
	public void CalculateObjects(iObjects iObj)
	{
		List<GameObject> objs = new List<GameObject>();
		if (iObj.isComboitem)
		{
			foreach (meItem item in iObj.comboItem.combo)
			{
				AddItemObjects(item, objs);
			}
			// A combo serve always moves the tutorial on.
			AddServeObjects(objs, true);
		}
		else
		{
			// The soup intros pass an order with no item; only the table is shown then.
			if (iObj.item != null)
			{
				AddItemObjects(iObj.item, objs);
			}
			// A Coastal dish ordered with a topping (1 salad, 2 rice) takes it at its station.
			if (iObj.coastal_AddOn > 0)
			{
				objs.Add(((meCoastalKitchenController)meSectionGeomatry.geomatry.kitchenController).specialRawItemSpace[iObj.coastal_AddOn - 1]);
			}
			AddServeObjects(objs, isFoodServeReported());
		}
		UIRoot.root.tutorial.StartTutorial(objs);
	}

	public void StartDrinkProcess()
	{
		isDrinkTutorial = true;
		List<GameObject> objs = new List<GameObject>();
		objs.Add(meDrinkStation.scriptDrink.gameObject);
		AddServeObjects(objs, false);
		UIRoot.root.tutorial.StartTutorial(objs);
	}

	public void StartPowerupProcess()
	{
		List<GameObject> objs = new List<GameObject>();
		objs.Add(FindObjectOfType<mePowerUpTableStation>().gameObject);
		AddServeObjects(objs, false);
		UIRoot.root.tutorial.StartTutorial(objs);
	}

	/// <summary>
	/// The trash tutorial level: the item burnt for it sits on the first tandoor space.
	/// </summary>
	public void StartTrashProcess()
	{
		meNorthernKitchenController kitchen = (meNorthernKitchenController)meSectionGeomatry.geomatry.kitchenController;
		StartTrashProcess(kitchen.tandoorStationSpcae[0]);
	}

	/// <summary>
	/// Points at the station holding the burnt item, then at the bin. The other stations stop
	/// taking taps until the bin is used (ReactivateTrashObjects); the overlay turns the bin back
	/// on at each step.
	/// </summary>
	public void StartTrashProcess(GameObject obj)
	{
		UIRoot.root.tutorial.isTrashTutorial = true;
		trashColliders.Clear();
		foreach (meKitchenControllerBase.StationsColliders station in meSectionGeomatry.geomatry.kitchenController.stationsColliders)
		{
			BoxCollider box = station.obj.GetComponent<BoxCollider>();
			if (station.obj != obj && box != null && box.enabled)
			{
				box.enabled = false;
				trashColliders.Add(box);
			}
		}
		List<GameObject> objs = new List<GameObject>();
		objs.Add(obj);
		objs.Add(FindObjectOfType<meDustbin>().gameObject);
		UIRoot.root.tutorial.StartTutorial(objs);
	}

	public void ReactivateTrashObjects()
	{
		foreach (BoxCollider box in trashColliders)
		{
			box.enabled = true;
		}
		trashColliders.Clear();
	}

	/// <summary>
	/// Points at the seated customer's order; a long press on the customer ends it
	/// (hideTapAndHoldTutorial).
	/// </summary>
	public void StartTapAndHoldTutorial()
	{
		GameObject order = tutorialLocation.tableObject.root;
		// One step, so the advance made when the press ends finishes the tutorial.
		UIRoot.root.tutorial.arryObjects = new GameObject[] { order };
		UIRoot.root.tutorial.StartTapAndHoldTutorial(order);
	}

	public void hideTapAndHoldTutorial()
	{
		UIRoot.root.tutorial.hideTapAndHoldTurorial();
	}

	/// <summary>
	/// The customer's dish is cooked, put on the warming line, taken back and served.
	/// </summary>
	public void StartWarmingProcess()
	{
		isWarmingTutorial = true;
		iObjects order = tutorialLocation.tableRefPoint.GetComponent<meSeat>().getCustomer().getItemObject();
		GameObject warming = meSectionGeomatry.geomatry.kitchenController.ApplianceforID(7).GetComponentInChildren<meWarming>().gameObject;
		List<GameObject> objs = new List<GameObject>();
		AddItemObjects(order.item, objs);
		objs.Add(warming);
		objs.Add(warming);
		AddServeObjects(objs, isFoodServeReported());
		UIRoot.root.tutorial.StartTutorial(objs);
	}

	/// <summary>
	/// A station is one step: the item is placed, cooked and picked up there. Chopping and masala
	/// hand their items to a pot, and the auto cooker fills one, which is a step of its own.
	/// </summary>
	private void AddItemObjects(meItem item, List<GameObject> objs)
	{
		meKitchenControllerBase kitchen = meSectionGeomatry.geomatry.kitchenController;
		objs.Add(getRawItemPlate(item.rawItemId));
		foreach (int pid in item.processIds)
		{
			meStationBase station = getStation(pid);
			// The chatni (process 9) tops the dish in the hand and is no station base; a dish kept on
			// one station for two steps (spread, then cooked with its batter) is one step there.
			GameObject step = station != null ? station.gameObject : FindObjectOfType<meChatniStation>().gameObject;
			if (objs[objs.Count - 1] != step) objs.Add(step);
			if (station is meChopper)
			{
				objs.Add(getFreePot(((meNorthernKitchenController)kitchen).choppingStoragePot));
			}
			else if (station is meMasalaMix)
			{
				objs.Add(getFreePot(kitchen.spicesStoragePot));
			}
			else if (station is meAuto)
			{
				objs.Add(getFreePot(station.GetComponent<meAutoStation>().storagePots));
			}
		}
	}

	/// <summary>
	/// The table is pointed at once for collecting the coins, and once before that when the serve
	/// itself moves the tutorial on.
	/// </summary>
	private void AddServeObjects(List<GameObject> objs, bool isServeReported)
	{
		if (isServeReported)
		{
			objs.Add(tutorialLocation.gameObject);
		}
		objs.Add(tutorialLocation.gameObject);
	}

	/// <summary>
	/// As meCustomerLocation.ServeItemToCustomer reports a dish served: always for Southern, past
	/// level 1 for the others.
	/// </summary>
	private bool isFoodServeReported()
	{
		return meGameController.CurrentCusine == EnumCusine.Southern || meGameController.CuisineInfo.currentLevel > 1;
	}

	private GameObject getRawItemPlate(int rawItemId)
	{
		foreach (GameObject plate in meSectionGeomatry.geomatry.kitchenController.platesForRowItem)
		{
			meFoodItem rawItem = plate.GetComponentInChildren<meFoodItem>();
			if (rawItem != null && rawItem.foodItem.rawItemId == rawItemId)
			{
				return plate;
			}
		}
		return null;
	}

	/// <summary>
	/// The masala mixer switches its component on instead of enabledStation (meMasalaMix.SetInitValues).
	/// </summary>
	private meStationBase getStation(int processID)
	{
		foreach (meStationBase station in meSectionGeomatry.geomatry.kitchenController.processingStations)
		{
			// A soup pot makes only its own soup: the one the tutorial customer wants.
			if (station.processID == processID && (station.enabledStation || station is meMasalaMix && station.enabled)
				&& !(station is meSoup && ((meSoup)station).drinkID != tutorialLocation.tableRefPoint.GetComponent<meSeat>().getCustomer().GetDrinkID()))
			{
				return station;
			}
		}
		return null;
	}

	private GameObject getFreePot(GameObject[] pots)
	{
		foreach (GameObject pot in pots)
		{
			if (pot.GetComponent<meContainerBase>().isEnabled && pot.GetComponentInChildren<meFoodItem>() == null)
			{
				return pot;
			}
		}
		return null;
	}
}
