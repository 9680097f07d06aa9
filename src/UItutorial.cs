/*
 * Runs a tutorial overlay that puts a focus marker, a pointing arrow and a dialog box on one
 * target at a time. It has two modes chosen by isUItutorial. In-game mode projects world objects
 * onto the canvas under a circular focus and builds the dialog from the target's components. UI
 * mode frames UI elements with a rectangular focus and takes the dialog and extra actions from
 * TutorialData units. arryObjects and activeIndex are shared by both modes: each
 * meTutorialHandler.onProcessComplete moves to the next target, or fires onTutorialFinish and
 * hides once the list runs out. The class also holds the level-start helpers for the first two
 * levels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UItutorial : MonoBehaviour
{
	/// <summary>
	/// Used only by in-game SetTo, which skips a dialog update when the text has not changed.
	/// </summary>
	private string lastDialogString = string.Empty;

	public GameObject root;

	public RectTransform circularFocus;

	public RectTransform rectangularFocus;

	public RectTransform CanvasRect;

	public Camera cam;

	/// <summary>
	/// The ordered targets that activeIndex walks through; the market tutorial can replace this
	/// array partway through a run.
	/// </summary>
	public GameObject[] arryObjects;

	private int activeIndex;

	private bool isUItutorial;

	private GameObject tempObjectListener;

	public GameObject dialogbox;

	public Text txDialog;

	public GameObject arrowObj;

	/// <summary>
	/// The target set most recently by SetTo or TapAndHoldSetTo; OnTutorialStationProcessed reads
	/// it to pick its dialog.
	/// </summary>
	private GameObject tempStationObj;

	public GameObject tutorialBackPanel;

	public GameObject[] rectangleCorners;

	public GameObject tapAndHoldSlider;

	/// <summary>
	/// Only StartUITutorial assigns this. GetDialogValueUI and ReportActionsOnTutUnit index its
	/// DataUnit with activeIndex.
	/// </summary>
	public TutorialController.TutorialData CurrentUITutorialData;

	public bool isTrashTutorial;

	private bool isMatchFound;

	public bool isLassiTutorial;

	public bool isLassiTutorialComplete;

	public bool isChickenTutorial;

	public bool isAlooTutorial;

	public bool isPaneerTutorial;

	public bool isBurnFoodOn6thLevel;

	private GameObject oldButton;

	private string oldButtonName = string.Empty;

	/// <summary>
	/// The card name that SetObjectsforUpgradeName searches for when the market tutorial rebuilds
	/// arryObjects.
	/// </summary>
	private string methodToCall;

	/// <summary>
	/// The new length of arryObjects for the market tutorial: 3 adds the close button, 2 does not.
	/// </summary>
	private int lenghtFor;

	/// <summary>
	/// Read again half a second after SetUIpositionAndListener by SetransformAgain.
	/// </summary>
	private GameObject targetOject;

	private GameObject Temp;

	/// <summary>
	/// OnDisable removes the same five handlers, so the handlers here only react while the
	/// component is enabled.
	/// </summary>
	private void OnEnable()
	{
		meTutorialHandler.onTutorialStart += OnTutorialStart;
		meTutorialHandler.onTutorialFinish += OnTutorialFinish;
		meTutorialHandler.onProcessComplete += OnProcessComplete;
		meTutorialHandler.onTutorialStationProcessed += OnTutorialStationProcessed;
		meTutorialHandler.onTutorialItemPlaced += OnTutorialItemPlaced;
	}

	private void OnDisable()
	{
		meTutorialHandler.onTutorialStart -= OnTutorialStart;
		meTutorialHandler.onTutorialFinish -= OnTutorialFinish;
		meTutorialHandler.onProcessComplete -= OnProcessComplete;
		meTutorialHandler.onTutorialStationProcessed -= OnTutorialStationProcessed;
		meTutorialHandler.onTutorialItemPlaced -= OnTutorialItemPlaced;
	}

	/// <summary>
	/// Raising onTutorialFinish also runs this component's own OnTutorialFinish while it is
	/// subscribed, and that happens before the index reset and Hide.
	/// </summary>
	public void FinishTutorial()
	{
		meTutorialHandler.onTutorialFinish();
		activeIndex = 0;
		Hide();
		Debug.Log("Hide has been called. Finish");
	}

	private void OnTutorialStart()
	{
	}

	private void OnTutorialItemPlaced()
	{
		dialogbox.SetActive(false);
		arrowObj.SetActive(false);
	}

	/// <summary>
	/// Picks the dialog from the processed station. A nextPID of -1 gets the "ready" text, a BURN
	/// texture state gets the burnt-item text, and any other state gets a generic pick-up line.
	/// Customer locations reuse the in-game dialog lookup.
	/// </summary>
	private void OnTutorialStationProcessed()
	{
		arrowObj.SetActive(true);
		if ((bool)tempStationObj.GetComponentInChildren<meFoodItem>())
		{
			if (tempStationObj.GetComponentInChildren<meFoodItem>().nextPID == -1)
			{
				SetDialogText(tempStationObj.GetComponentInChildren<meFoodItem>().name + " is ready, let's pick it up!");
			}
			else if (tempStationObj.GetComponentInChildren<meFoodItem>().pTextureState == meFoodItem.processState.BURN)
			{
				SetDialogText("Tap on the tandoor station to pick up the burnt item...");
			}
			else
			{
				SetDialogText("Tap to pick up the dish...");
			}
		}
		else if ((bool)tempStationObj.GetComponent<meCustomerLocation>())
		{
			SetDialogText(GetDialogValueInGame(tempStationObj));
		}
	}

	/// <summary>
	/// Both checks use the same condition, so the soup flags are recorded before the level is
	/// started. After that, the market tabs get back the scrolling that
	/// GenerateElementsForMarketTut turned off.
	/// </summary>
	private void OnTutorialFinish()
	{
		if (!isUItutorial && meGameController.controller.gameState == meGameController.GameState.TutorialIngame)
		{
			CheckifSoupTutorialFinished();
		}
		if (!isUItutorial && meGameController.controller.gameState == meGameController.GameState.TutorialIngame)
		{
			UIRoot.root.preLevelSelect.StartLevelAfterTutorial();
		}
		UIRoot.root.market.applianceMarket.GetComponent<ScrollRect>().enabled = true;
		UIRoot.root.market.decorMarket.GetComponent<ScrollRect>().enabled = true;
		UIRoot.root.market.foodMarket.GetComponent<ScrollRect>().enabled = true;
	}

	/// <summary>
	/// Only for Coastal. Collider slot 4 is read as the prawn soup station and slot 3 as the crab
	/// soup station. Each flag is set when that station's iActiveLvl equals the current level
	/// number.
	/// </summary>
	private void CheckifSoupTutorialFinished()
	{
		if (meGameController.CurrentCusine == EnumCusine.Coastal)
		{
			GameObject prawnSoupStation = meKitchenControllerBase.instance.stationsColliders[4].obj;
			if (prawnSoupStation.GetComponent<meSoupStation>().iActiveLvl == LevelConfigure.getInstance.currentLevel.levelNumber)
			{
				meGameController.CuisineInfo.isPrwanSoupTutorialFinished = true;
			}
			GameObject crabSoupStation = meKitchenControllerBase.instance.stationsColliders[3].obj;
			if (crabSoupStation.GetComponent<meSoupStation>().iActiveLvl == LevelConfigure.getInstance.currentLevel.levelNumber)
			{
				meGameController.CuisineInfo.isCrabSoupTutorialFinished = true;
			}
		}
	}

	private void OnProcessComplete()
	{
		TriggerNextTutorial();
	}

	/// <summary>
	/// getLocalPos needs this camera, found by the object name "Main Camera".
	/// </summary>
	private void Awake()
	{
		cam = GameObject.Find("Main Camera").GetComponent<Camera>();
	}

	public bool isInUITutorial()
	{
		return isUItutorial;
	}

	/// <summary>
	/// Called repeatedly during an in-game tutorial. If the player is moving or a customer is
	/// eating or drinking, it hides the focus and dialog and shows the back panel. Otherwise it
	/// restores the focus, clears the click flag and re-anchors the dialog. The single "|"
	/// evaluates all three conditions every time.
	/// </summary>
	private void CheckTutorialStatus()
	{
		if (meGameController.controller.isInGameTutorial() && (PlayerController.Player.isMove | meCustomerGenerator.CGenerator.isCustomerEating() | meCustomerGenerator.CGenerator.isCustomerDrinking()))
		{
			circularFocus.gameObject.SetActive(false);
			tutorialBackPanel.SetActive(true);
			dialogbox.SetActive(false);
		}
		else
		{
			circularFocus.gameObject.SetActive(true);
			TutorialDarkObject.isClickedOnObject = false;
			tutorialBackPanel.SetActive(false);
			SetDialogBoxPosition();
		}
	}

	/// <summary>
	/// Starts in-game mode on a copy of the list. The list needs at least one object, because
	/// element 0 is targeted at once.
	/// </summary>
	public void StartTutorial(List<GameObject> objList)
	{
		rectangularFocus.gameObject.SetActive(false);
		circularFocus.gameObject.SetActive(true);
		TutorialDarkObject.isClickedOnObject = false;
		arrowObj.SetActive(true);
		isUItutorial = false;
		activeIndex = 0;
		arryObjects = objList.ToArray();
		Show();
		SetTo(arryObjects[activeIndex]);
	}

	public void StartTheInvoke()
	{
		// The first call comes after a near-zero delay and then repeats every 0.2 s. Unlike Show,
		// this does not cancel a polling loop that is already running.
		InvokeRepeating("CheckTutorialStatus", 1.401298E-45f, 0.2f);
	}

	/// <summary>
	/// Starts UI mode. It collects each unit's obj into arryObjects, closes daily challenges if
	/// they are open, targets the first unit, and then runs that unit's actions. DataUnit must not
	/// be empty.
	/// </summary>
	public void StartUITutorial(TutorialController.TutorialData tut)
	{
		rectangularFocus.gameObject.SetActive(true);
		circularFocus.gameObject.SetActive(false);
		arrowObj.SetActive(true);
		CurrentUITutorialData = tut;
		isUItutorial = true;
		activeIndex = 0;
		arryObjects = new GameObject[tut.DataUnit.Length];
		for (int i = 0; i < tut.DataUnit.Length; i++)
		{
			arryObjects[i] = tut.DataUnit[i].obj;
		}
		if (UIRoot.root.dailyChallenges.root.activeSelf)
		{
			UIRoot.root.dailyChallenges.OnClose();
		}
		Show();
		SetTo(tut.DataUnit[0].obj);
		ReportActionsOnTutUnit();
	}

	/// <summary>
	/// Switches the arrow to the looping "HoldTap" animation; hideTapAndHoldTurorial restores
	/// "HandTap". No polling is started because Show is not called.
	/// </summary>
	public void StartTapAndHoldTutorial(GameObject orderobj)
	{
		root.SetActive(true);
		rectangularFocus.gameObject.SetActive(false);
		circularFocus.gameObject.SetActive(true);
		arrowObj.SetActive(true);
		arrowObj.GetComponent<Spine.Unity.SkeletonGraphic>().AnimationState.SetAnimation(0, "HoldTap", loop: true);
		isUItutorial = true;
		activeIndex = 0;
		TapAndHoldSetTo(orderobj);
		UIRoot.root.tutorial.tapAndHoldSlider.SetActive(true);
	}

	/// <summary>
	/// Marks the tap-and-hold tutorial finished, then calls OnProcessComplete directly, which moves
	/// the shared sequence on through TriggerNextTutorial.
	/// </summary>
	public void hideTapAndHoldTurorial()
	{
		meGameController.playerDaya.isTapAndHoldTuorialfinished = true;
		circularFocus.gameObject.SetActive(false);
		root.SetActive(false);
		OnProcessComplete();
		UIRoot.root.preLevelSelect.ChangeStateToInGame();
		arrowObj.GetComponent<Spine.Unity.SkeletonGraphic>().AnimationState.SetAnimation(0, "HandTap", loop: true);
		UIRoot.root.tutorial.tapAndHoldSlider.SetActive(false);
		meAnalyticsManager.Instance.setScreenEvent(Screens.Tutorial_TAP_AND_HOLD_Success);
	}

	public void TapAndHoldSetTo(GameObject obj)
	{
		tempStationObj = obj;
		string dialogText = "Tap and hold on the order to remember it's recipe.";
		SetDialogText(dialogText);
		Vector2 vector = getLocalPos(obj);
		SetTransform(vector);
		SetDialogBoxPosition();
	}

	/// <summary>
	/// In in-game mode the trash tutorial also enables the BoxCollider in station slot 6. The
	/// dialog only changes when the new text differs from the last one and is not empty, so the
	/// empty string returned for the burnt-food case keeps the previous text. In UI mode a null
	/// target skips positioning, but the unit's dialog is still shown.
	/// </summary>
	public void SetTo(GameObject obj)
	{
		tempStationObj = obj;
		if (!isUItutorial)
		{
			if (UIRoot.root.tutorial.isTrashTutorial)
			{
				meSectionGeomatry.geomatry.kitchenController.stationsColliders[6].obj.GetComponent<BoxCollider>().enabled = true;
			}
			string value = GetDialogValueInGame(obj);
			if (lastDialogString != value && value != string.Empty)
			{
				SetDialogText(value);
				lastDialogString = value;
			}
			Vector2 vector = getLocalPos(obj);
			SetTransform(vector);
		}
		else
		{
			if ((UnityEngine.Object)obj != null)
			{
				SetUIpositionAndListener(obj);
			}
			SetDialogText(GetDialogValueUI());
		}
		SetDialogBoxPosition();
	}

	/// <summary>
	/// Expects activeIndex to be within CurrentUITutorialData.DataUnit.
	/// </summary>
	public string GetDialogValueUI()
	{
		return CurrentUITutorialData.DataUnit[activeIndex].dialog;
	}

	/// <summary>
	/// The first matching check wins, so the order matters. For example, the burnt tandoor test
	/// must come before the plain tandoor test. A null object gives null, which SetDialogText
	/// treats as "hide the box".
	/// </summary>
	public string GetDialogValueInGame(GameObject obj)
	{
		if (obj == null)
		{
			return null;
		}
		if (obj.GetComponent<meRawItemPlate>() != null)
		{
			return "Tap to pick " + obj.GetComponentInChildren<meFoodItem>().foodItem.rawItemName + "...";
		}
		if (obj.GetComponent<meTandoor>() != null && obj.GetComponentInChildren<meFoodItem>() != null && obj.GetComponentInChildren<meFoodItem>().currentFoodState == meFoodItem.iStates.BURENED)
		{
			return "Tap on the tandoor station to pick up the burnt item...";
		}
		if (obj.GetComponent<meTandoor>() != null)
		{
			// On Northern level 6, or during the trash tutorial, this sets isBurnFoodOn6thLevel
			// and logs analytics. It returns an empty string, so SetTo leaves the dialog text as
			// it was.
			if ((meGameController.CuisineInfo.currentLevel == 6 && meGameController.CurrentCusine == EnumCusine.Northen) || UIRoot.root.tutorial.isTrashTutorial)
			{
				isBurnFoodOn6thLevel = true;
				meAnalyticsManager.Instance.setScreenEvent(Screens.Level6_Tap_To_Pick_First_Time_Burnt_Tutorial);
				return string.Empty;
			}
			return "Tap to place on Tandoor...";
		}
		if (obj.GetComponent<meCustomerLocation>() != null)
		{
			if (!obj.GetComponent<meCustomerLocation>().customerCoins.activeSelf)
			{
				return "Tap the customer's order to serve.";
			}
			return "Served! Now collect the coins and vacate the seat for the next customer!";
		}
		if (obj.GetComponent<meFryer>() != null)
		{
			// For cuisines other than Northern and Southern, a fryer matches neither branch and
			// falls through to the checks below.
			if (meGameController.CurrentCusine == EnumCusine.Northen)
			{
				return "Tap to place it on Kadhai";
			}
			if (meGameController.CurrentCusine == EnumCusine.Southern)
			{
				return "Tap to place on Kadhai Station...";
			}
		}
		if (obj.GetComponent<meChopper>() != null)
		{
			return "Place it on the board for chopping...";
		}
		if (obj.GetComponent<meChoppedContainer>() != null)
		{
			return meChopper.RawName + " is chopped, let's pick them up!";
		}
		if (obj.GetComponent<meMasalaContainer>() != null)
		{
			return meMasalaMix.RawName + " is mixed with masala, let's pick them up!";
		}
		if (obj.GetComponent<meMasalaMix>() != null)
		{
			return "Place it on Masala to spice it up!";
		}
		if (obj.GetComponent<meDrinkStation>() != null)
		{
			return "Tap to pick " + DrinkName() + "...";
		}
		if (obj.GetComponent<meDustbin>() != null)
		{
			return "Tap on the bin to trash it.";
		}
		if (obj.GetComponent<mePowerUpTableStation>() != null)
		{
			return "Tap to pick up the item...";
		}
		if (obj.GetComponent<meWarming>() != null)
		{
			return "You can place ready items on warming station forever!";
		}
		if (obj.GetComponent<meIdli>() != null)
		{
			return "Place in Idli Processor.";
		}
		if (obj.GetComponent<meChatniStation>() != null)
		{
			return "Tap to add Chutney and Sambar to your item...";
		}
		if (obj.GetComponent<meTawa>() != null)
		{
			return "Tap to place on Tawa Station...";
		}
		if (obj.GetComponent<meDosa>() != null)
		{
			return "Tap to place it in Dosa Processor...";
		}
		if (obj.GetComponent<meAppam>() != null)
		{
			return "Tap to place it in Appam Processor...";
		}
		if (obj.GetComponent<meKadhai>() != null)
		{
			if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
			{
				return "Tap to place it in Wok Station...";
			}
			return "Tap to place it in Kadhai Station...";
		}
		if (obj.GetComponent<meSoupStation>() != null)
		{
			return "Tap to place it on soup station...";
		}
		// Salad/rice and dipping stations share a component, so the object name tells them apart.
		if (obj.GetComponent<meSaladAndRiceStation>() != null && obj.name == "SaladStation")
		{
			return "Tap to pick salad topping...";
		}
		if (obj.GetComponent<meSaladAndRiceStation>() != null && obj.name == "RiceStation")
		{
			return "Tap to pick rice topping...";
		}
		if (obj.GetComponent<meDippingStation>() != null && obj.name == "RedSauceStation")
		{
			return "Tap to dip in red sauce...";
		}
		if (obj.GetComponent<meDippingStation>() != null && obj.name == "BlackSauceStation")
		{
			return "Tap to dip in black sauce...";
		}
		if (obj.GetComponent<meDippingContainer>() != null)
		{
			return "Tap to pick up from dipping container...";
		}
		if (obj.GetComponent<meMixingStation>() != null)
		{
			return "Tap to pick up from mixing station...";
		}
		if (obj.GetComponent<meMomoStation>() != null)
		{
			return "Place it on momo station";
		}
		if (obj.GetComponent<meSauce>() != null)
		{
			return "Now add sauce";
		}
		if (obj.GetComponent<meAutoStation>() != null)
		{
			return "Click auto station";
		}
		if (obj.GetComponent<meAutoContainer>() != null)
		{
			return "Click to pick item";
		}
		// Name-only checks come last, after every component test has failed.
		if (obj.name == "refObj")
		{
			return "Tap to pick soup...";
		}
		if (obj.name == "momoRef")
		{
			return "Tap to pick momo...";
		}
		return "Report the Bug fo Tutorial, if you get this!";
	}

	/// <summary>
	/// Returns null for other cuisines; string concatenation treats that as empty, giving "Tap to
	/// pick ...".
	/// </summary>
	private string DrinkName()
	{
		if (meGameController.CurrentCusine == EnumCusine.Northen)
		{
			return "Lassi";
		}
		if (meGameController.CurrentCusine == EnumCusine.Southern)
		{
			return "Coffee";
		}
		return null;
	}

	/// <summary>
	/// Uses whichever focus is active. A focus above its anchor (y &gt; 0) pins the dialog's
	/// bottom-centre, otherwise its top-centre. For example, a focus at y = 120 gets anchors and
	/// pivot (0.5, 0).
	/// </summary>
	private void SetDialogBoxPosition()
	{
		RectTransform rectTransform = (!circularFocus.gameObject.activeSelf) ? rectangularFocus : circularFocus;
		if (rectTransform.anchoredPosition.y > 0f)
		{
			dialogbox.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0f);
			dialogbox.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0f);
			dialogbox.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0f);
		}
		else
		{
			dialogbox.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1f);
			dialogbox.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1f);
			dialogbox.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1f);
		}
	}

	/// <summary>
	/// A null text hides the box, while an empty string shows an empty box.
	/// </summary>
	private void SetDialogText(string text)
	{
		dialogbox.SetActive(text != null);
		txDialog.text = text;
	}

	/// <summary>
	/// activeIndex is incremented first, so it points at the next target from here on. With three
	/// targets, the third completion makes activeIndex 3, which is at least 3, so the tutorial
	/// finishes and the index resets to 0.
	/// </summary>
	private void TriggerNextTutorial()
	{
		activeIndex++;
		string text = DrinkName();
		// Northern level 4 before the lassi tutorial is complete sets isLassiTutorial on every
		// step, but logs the analytics screen only on step 1.
		if (LevelConfigure.getInstance.currentLevel.levelNumber == 4 && meGameController.CurrentCusine == EnumCusine.Northen && !isLassiTutorialComplete)
		{
			isLassiTutorial = true;
			if (activeIndex == 1)
			{
				meAnalyticsManager.Instance.setScreenEvent(Screens.Tutorial_Tap_To_Pick_Lassi);
			}
		}
		if (arryObjects.Length <= activeIndex)
		{
			meTutorialHandler.onTutorialFinish();
			activeIndex = 0;
			Hide();
		}
		else
		{
			// This runs before SetTo, so the market tutorial can swap in its card target before
			// element 1 is focused.
			GenerateElementsForMarketTut();
			arrowObj.SetActive(true);
			SetTo(arryObjects[activeIndex]);
			ReportActionsOnTutUnit();
		}
	}

	public void ForceFinishTutorial()
	{
		meTutorialHandler.onTutorialFinish();
		activeIndex = 0;
		Hide();
	}

	/// <summary>
	/// Acts only when moving to step 1, and only if step 0 targeted one of the three market tab
	/// buttons. It chooses the card to find and the new array length, and turns off scrolling on
	/// that tab until OnTutorialFinish turns it back on.
	/// </summary>
	private void GenerateElementsForMarketTut()
	{
		if (activeIndex != 1)
		{
			return;
		}
		if (arryObjects[0] == UIRoot.root.market.applianceBtn.gameObject)
		{
			methodToCall = "Tandoor";
			lenghtFor = 3;
			ResetUpgradeLocation();
			UIRoot.root.market.applianceMarket.GetComponent<ScrollRect>().enabled = false;
		}
		else if (arryObjects[0] == UIRoot.root.market.decorbutn.gameObject)
		{
			methodToCall = "Table";
			lenghtFor = 2;
			ResetUpgradeLocation();
			UIRoot.root.market.decorMarket.GetComponent<ScrollRect>().enabled = false;
		}
		else if (arryObjects[0] == UIRoot.root.market.foodbutn.gameObject)
		{
			methodToCall = "Paneer";
			lenghtFor = 2;
			ResetUpgradeLocation();
			UIRoot.root.market.foodMarket.GetComponent<ScrollRect>().enabled = false;
		}
	}

	private void ResetUpgradeLocation()
	{
		SetObjectsforUpgradeName(methodToCall, lenghtFor);
	}

	private void TempSkipTutorial()
	{
		meTutorialHandler.onTutorialFinish();
		activeIndex = 0;
		Hide();
	}

	/// <summary>
	/// Rebuilds arryObjects at the given length and keeps element 0. Every card is scanned, and the
	/// last active card whose name text matches supplies slot 1. With no match, slot 1 stays null,
	/// and UI-mode SetTo then skips positioning. For example, ("Tandoor", 3) gives [tab button,
	/// card button, close button].
	/// </summary>
	private void SetObjectsforUpgradeName(string upgradename, int length)
	{
		isMatchFound = false;
		GameObject gameObject = arryObjects[0];
		arryObjects = new GameObject[length];
		arryObjects[0] = gameObject;
		List<UIUpgradeCard> list = new List<UIUpgradeCard>();
		list.AddRange(UIRoot.root.market.AppliancesCards);
		list.AddRange(UIRoot.root.market.DecorCards);
		list.AddRange(UIRoot.root.market.FoodCards);
		UIUpgradeCard uIUpgradeCard = null;
		foreach (UIUpgradeCard item in list)
		{
			if (item.gameObject.activeSelf && item.txName.text == upgradename)
			{
				isMatchFound = true;
				uIUpgradeCard = item;
			}
		}
		if (uIUpgradeCard != null)
		{
			arryObjects[1] = uIUpgradeCard.btButton.gameObject;
		}
		if (length > 2)
		{
			arryObjects[2] = UIRoot.root.market.closeBtn.gameObject;
		}
	}

	/// <summary>
	/// UI mode only; runs each action of the current unit in order.
	/// </summary>
	private void ReportActionsOnTutUnit()
	{
		if (!isUItutorial || CurrentUITutorialData.DataUnit[activeIndex].actions.Length <= 0)
		{
			return;
		}
		for (int i = 0; i < CurrentUITutorialData.DataUnit[activeIndex].actions.Length; i++)
		{
			ProcessAction(CurrentUITutorialData.DataUnit[activeIndex].actions[i]);
		}
	}

	/// <summary>
	/// CustomMethod uses Process as the message name for SendMessage. Active parses Process and
	/// activates only on 1. Image enables only on 0, the reverse of Active. Text copies Process
	/// verbatim. int.Parse throws on non-numeric text.
	/// </summary>
	private void ProcessAction(TutorialController.TutorialAction action)
	{
		if (action.Action == TutorialController.ActionObjectType.CustomMethod)
		{
			action.obj.SendMessage(action.Process);
		}
		else if (action.Action == TutorialController.ActionObjectType.Active)
		{
			action.obj.SetActive(int.Parse(action.Process) == 1);
		}
		else if (action.Action == TutorialController.ActionObjectType.Image)
		{
			action.obj.GetComponent<Image>().enabled = (int.Parse(action.Process) == 0);
		}
		else if (action.Action == TutorialController.ActionObjectType.Text)
		{
			action.obj.GetComponent<Text>().text = action.Process;
		}
	}

	/// <summary>
	/// The casts truncate toward zero, so (12.7, -3.6) becomes (12, -3).
	/// </summary>
	private void SetTransform(Vector2 pos)
	{
		circularFocus.anchoredPosition = new Vector2((int)pos.x, (int)pos.y);
	}

	/// <summary>
	/// The frame is the target's size plus 40 units in each dimension, centred on the target. The
	/// three cuisine-named targets are shifted 0.4 world units left. UpgradeButton gets a fixed
	/// size and local position instead.
	/// </summary>
	private void SetTransformOnUI(GameObject obj)
	{
		RectTransform focusedRect = obj.GetComponent<RectTransform>();
		rectangularFocus.sizeDelta = focusedRect.sizeDelta + new Vector2(40f, 40f);
		rectangularFocus.transform.position = obj.transform.position;
		if (obj.name == "SouthernDelight")
		{
			rectangularFocus.transform.position = new Vector3(obj.transform.position.x - 0.4f, obj.transform.position.y, obj.transform.position.z);
		}
		else if (obj.name == "CoastalDelight")
		{
			rectangularFocus.transform.position = new Vector3(obj.transform.position.x - 0.4f, obj.transform.position.y, obj.transform.position.z);
		}
		else if (obj.name == "IndoChinese")
		{
			rectangularFocus.transform.position = new Vector3(obj.transform.position.x - 0.4f, obj.transform.position.y, obj.transform.position.z);
		}
		if (obj.name == "UpgradeButton")
		{
			rectangularFocus.sizeDelta = new Vector2(230f, 320f);
			rectangularFocus.transform.localPosition = new Vector2(-213f, 5f);
			// 60 units below the spot other targets use.
			rectangularFocus.transform.Find("Pointer_Spine").localPosition = new Vector3(8.7f, -72.3f, 0f);
		}
		else
		{
			rectangularFocus.transform.Find("Pointer_Spine").localPosition = new Vector3(8.7f, -12.3f, 0f);
		}
	}

	/// <summary>
	/// Scales both width and height, so a multiplier of 2 doubles the current size.
	/// </summary>
	public void IncreaseRectangularSize(float imultiplayer)
	{
		rectangularFocus.sizeDelta = imultiplayer * rectangularFocus.sizeDelta;
	}

	private Vector3 getPositionWithoutPivote(RectTransform rect)
	{
		Vector3 result = new Vector3(getPositionWithoutPivote(rect.transform.position.x, rect.sizeDelta.x, rect.pivot.x), getPositionWithoutPivote(rect.transform.position.y, rect.sizeDelta.y, rect.pivot.y), 0f);
		return result;
	}

	/// <summary>
	/// Converts a pivot-based coordinate to the rect's centre for pivots 0, 0.5 and 1; any other
	/// pivot returns 0. For example, a value of 100, a size of 50 and a pivot of 0 give 125.
	/// </summary>
	private float getPositionWithoutPivote(float rectVal, float size, float pivote)
	{
		if (pivote == 0f)
		{
			return rectVal + size / 2f;
		}
		if (pivote == 0.5f)
		{
			return rectVal;
		}
		if (pivote == 1f)
		{
			return rectVal - size / 2f;
		}
		return 0f;
	}

	/// <summary>
	/// Holds only the latest delegate so ProceedTutorialProcess can remove it; each new button
	/// target overwrites it.
	/// </summary>
	private UnityEngine.Events.UnityAction tutorialListener;

	/// <summary>
	/// Only objects with a Button get a click listener. The focus is placed now and again 0.5 s
	/// later, so it follows any movement of the target in that time.
	/// </summary>
	private void SetUIpositionAndListener(GameObject objUI)
	{
		if (objUI != null && (bool)objUI.GetComponent<Button>())
		{
			// A listener is added each time this object becomes the target; the click removes it
			// again (ProceedTutorialProcess), leaving the button's own listeners.
			tutorialListener = delegate
			{
				ProceedTutorialProcess(objUI);
			};
			objUI.GetComponent<Button>().onClick.AddListener(tutorialListener);
		}
		tempObjectListener = objUI;
		SetTransformOnUI(objUI);
		targetOject = objUI;
		Invoke("SetransformAgain", 0.5f);
	}

	/// <summary>
	/// UpgradeButton and buttonDeliver record the tutorial id as done, and TutRef makes the
	/// pre-level screen interactable and hides itself. Raising onProcessComplete then leads to
	/// TriggerNextTutorial.
	/// </summary>
	private void ProceedTutorialProcess(GameObject tObj)
	{
		tObj.GetComponent<Button>().onClick.RemoveListener(tutorialListener);
		if (tObj.name == "UpgradeButton" || tObj.name == "buttonDeliver")
		{
			meGameController.CuisineInfo.listUiTutorialID.Add(CurrentUITutorialData.id);
		}
		if (tObj.name == "TutRef")
		{
			UIRoot.root.preLevelSelect.SetInterractable();
			tObj.SetActive(false);
		}
		meTutorialHandler.onProcessComplete();
	}

	private void SetransformAgain()
	{
		if (targetOject != null)
		{
			SetTransformOnUI(targetOject);
		}
	}

	/// <summary>
	/// The sauce stations are aimed at their SauceTutPosition child when one exists. Viewport
	/// coordinates (0..1) are mapped onto centred canvas units. For example, on a 1920×1080 canvas,
	/// viewport (0.75, 0.25) gives (480, -270).
	/// </summary>
	private Vector3 getLocalPos(GameObject sceneObject)
	{
		Transform transform = null;
		if (sceneObject.name == "SoyaSauceStation" || sceneObject.name == "ChillySauceStation")
		{
			transform = sceneObject.transform.Find("SauceTutPosition");
		}
		Vector2 vector = cam.WorldToViewportPoint(sceneObject.transform.position);
		if (transform != null)
		{
			vector = cam.WorldToViewportPoint(transform.position);
		}
		Vector2 vector2 = new Vector2(vector.x * CanvasRect.sizeDelta.x - CanvasRect.sizeDelta.x * 0.5f, vector.y * CanvasRect.sizeDelta.y - CanvasRect.sizeDelta.y * 0.5f);
		return vector2;
	}

	/// <summary>
	/// The existing polling is cancelled first so that repeated Show calls never stack loops; it is
	/// restarted only during an in-game tutorial.
	/// </summary>
	public void Show()
	{
		root.SetActive(true);
		CancelInvoke("CheckTutorialStatus");
		if (meGameController.controller.isInGameTutorial())
		{
			InvokeRepeating("CheckTutorialStatus", 1.401298E-45f, 0.2f);
		}
	}

	/// <summary>
	/// Also turns off tutorial burning and stops polling, so nothing re-shows the focus after
	/// hiding.
	/// </summary>
	public void Hide()
	{
		meGameController.controller.tutorialAllowBurning = false;
		root.SetActive(false);
		CancelInvoke("CheckTutorialStatus");
		tutorialBackPanel.SetActive(false);
	}

	/// <summary>
	/// True only for Northern while the current level is 2 or lower and fewer than two levels have
	/// been won; every other case returns false.
	/// </summary>
	public bool isDisableStartButtons()
	{
		if (meGameController.CurrentCusine != EnumCusine.Northen)
		{
			return false;
		}
		if (meGameController.CuisineInfo.currentLevel <= 2 && meGameController.controller.iMaxLevelSuccessPlayed() < 2)
		{
			return true;
		}
		if (meGameController.controller.iMaxLevelSuccessPlayed() >= 2)
		{
			return false;
		}
		return false;
	}

	public void LeveltoLoadNext()
	{
		int nextLevel = meGameController.controller.iMaxLevelPlayed() + 1;
		UIRoot.root.levelSelect.LoadLevel(1, nextLevel);
	}

	/// <summary>
	/// With two or more levels won, the play-button tutorial counts as done. With 0 or 1 wins, it
	/// schedules the matching level action after 1 s and returns false. Any other value returns
	/// true.
	/// </summary>
	public bool isPlayButtonTutorialFinished()
	{
		int levelsWon = meGameController.controller.iMaxLevelSuccessPlayed();
		if (levelsWon >= 2)
		{
			return true;
		}
		if (levelsWon == 0)
		{
			Debug.Log("---> level 1 tutorial <---");
			Invoke("LevelOneAction", 1f);
			return false;
		}
		if (levelsWon == 1)
		{
			Debug.Log("---> level 2 tutorial <---");
			Invoke("LevelTwoAction", 1f);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Resets the day and level to 1 and loads level 1 directly. It then goes through
	/// LoadLevelFromTutorial, which either sets up a tutorial or starts the level.
	/// </summary>
	public void LevelOneAction()
	{
		Debug.Log("<----- LevelOneAction ----->");
		UIRoot.root.resultScreen.isRewardActive = true;
		meGameController.CuisineInfo.day = 1;
		meGameController.CuisineInfo.currentLevel = 1;
		LevelConfigure.getInstance.LoadLevel(1);
		MeCoinCounter.InitiateStarScores();
		Events.onLevelLoad();
		UIRoot.root.backGround.SetActive(false);
		LoadLevelFromTutorial();
		Debug.Log("Analytic :: Screens.Level1_Tutorial_start");
		meAnalyticsManager.Instance.setScreenEvent(Screens.Level1_Tutorial_start);
		meAnalyticsManager.Instance.LogFacebookEvent(Screens.Level1_Tutorial_start.Value);
		Debug.Log("FacebookEvent :: Screens.Level1_Tutorial_start");
		meAnalyticsManager.Instance.setLevelStart(string.Empty + (int)meGameController.CurrentCusine, "1");
		meAnalyticsManager.Instance.setmarketUpgradeRemaining(string.Empty + (int)meGameController.CurrentCusine, "1");
		UIRoot.root.cuisineScreen.HideRoot();
	}

	/// <summary>
	/// Unlike level 1, this goes through the level-select loader.
	/// </summary>
	public void LevelTwoAction()
	{
		Debug.Log("<----- LevelTwoAction ----->");
		UIRoot.root.resultScreen.isRewardActive = true;
		UIRoot.root.levelSelect.LoadLevel(1, 2);
		meAnalyticsManager.Instance.setLevelStart(string.Empty + (int)meGameController.CurrentCusine, "2");
		meAnalyticsManager.Instance.setmarketUpgradeRemaining(string.Empty + (int)meGameController.CurrentCusine, "2");
	}

	public void LoadLevelFromTutorial()
	{
		UIRoot.root.PlayOneShot(meAudioController.Instance.inGameBackgroundMusicStart);
		CommonLevelLoadActions(1);
	}

	/// <summary>
	/// Picks the special-event or normal start info. It then starts tutorial setup if a new-item
	/// tutorial is ahead, and otherwise starts the level.
	/// </summary>
	public void CommonLevelLoadActions(int currentLevel)
	{
		meSectionGeomatry.geomatry.kitchenController.UpdateProcessIdsActive();
		if (meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine)
		{
			UIRoot.root.popups.holiGameInfo.SetStartInfo();
		}
		else
		{
			UIRoot.root.popups.gameInfo.SetStartInfo();
		}
		if (UIRoot.root.preLevelSelect.IsNewItemTutorialAhead())
		{
			meGameController.controller.StartTutorialSetup();
		}
		else
		{
			UIRoot.root.preLevelSelect.StartLevelAfterTutorial();
		}
	}
}
