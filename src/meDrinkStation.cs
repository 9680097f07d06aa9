/*
 * Makes drink glasses one at a time. The progress bar runs for processTime, its onDrinkDone
 * callback MakeDrink puts a glass in the next slot, and filling restarts half a second later until
 * every slot is full. getItem picks the top glass and TranformItem moves it to a target, lowers
 * the count and restarts filling. On onInGame the upgrade level sets time, capacity and coin value
 * and rebuilds the slots, and cuisine and tutorial rules decide whether filling starts. The static
 * scriptDrink points at the instance that ran Start last; meCustomerLocation reads it for the
 * default drink price.
 */
using UnityEngine;

public class meDrinkStation : MonoBehaviour, IUpgradable
{
	/// <summary>
	/// One slot per unit of capacity. Slots 0 to drinkAvailableCount-1 hold ready glasses and are
	/// used like a stack.
	/// </summary>
	GameObject[] drinkGlases = new GameObject[4];
	public Transform initialTransform , initialTransformIOS;
	public GameObject Drink;
	public GameObject drinkInChild;
	private UIKitchenItemProgress progress;
	public static meDrinkStation scriptDrink;
	/// <summary>
	/// Ready glasses; also the index of the next slot MakeDrink fills.
	/// </summary>
	private int drinkAvailableCount;
	
	public int processID;
	public Upgrades defaultValue;
	public Upgrades[] upgrades;
	public int iActiveLvl;
	public AudioSource source;
	public AudioInGame sudioInGame;
    /// <summary>
    /// The cuisine level on which drinks are produced during the in-game tutorial.
    /// </summary>
    public int drinkTutorialLevel = 4;

    public bool isActivated;
   
	
	public void Activate()
	{
		isActivated = true;
	}


	void Start()
	{
		scriptDrink = this;
		progress = GetComponentInChildren<UIKitchenItemProgress>();

        source = GetComponent<AudioSource>();
		sudioInGame = meAudioController.Instance.getAudioData(this.gameObject.name);
        initialTransform = transform.Find("Initial");
        initialTransformIOS = transform.Find("InitialIOS");
    }

	bool isDrinkAvialableforLevel()
	{
		// Switches the collider to match as a side effect.
		bool isActive = LevelConfigure.getInstance.currentLevel.levelNumber >= iActiveLvl;
		GetComponent<BoxCollider>().enabled = isActive;
		return isActive;
	}
	void SetValuestoStations()
	{
		// Runs before the array is replaced, so glasses tracked in the old array are still
		// reachable and get destroyed.
		ResetStation ();
		var currentUpgrade = meGameController.controller.GetApplianceUpgrade(processID, upgrades.Length-1);
		int index = currentUpgrade.upgradeLevel;
		defaultValue.processTime = upgrades[index].processTime;
		defaultValue.capacity = upgrades[index].capacity;
		defaultValue.coinGeneration= upgrades[index].coinGeneration;
		// Capacity 0 gives an empty array, and then filling never starts.
		drinkGlases = new GameObject[defaultValue.capacity];
		if(drinkGlases.Length > 0)
		{
            ValidateDrink();
        }
	}
    void ValidateDrink()
    {
        // Northern and special-event cuisines fill outside the tutorial, and inside it only on
        // drinkTutorialLevel. Southern fills only outside it, and other cuisines don't start
        // filling here.
        if (meGameController.CurrentCusine == EnumCusine.Northen)
        {
            if (!meGameController.controller.isInGameTutorial() || (meGameController.CuisineInfo.currentLevel == drinkTutorialLevel))
            {
                StartActions();
            }
        }
        else if (meGameController.CurrentCusine == EnumCusine.Southern && !meGameController.controller.isInGameTutorial())
        {
            StartActions();
        }
        if (meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine )
        {
            if (!meGameController.controller.isInGameTutorial() || (meGameController.CuisineInfo.currentLevel == drinkTutorialLevel))
            {
                StartActions();
            }
        }
    }

    public void DisableifnotAvailforLevel()
    {
        if (!isActivated)
        {
            defaultValue.capacity = 0;
        }
     }
    public void ResetStation()
    {
        // The count is zeroed first, so MakeDrink refills from slot 0.
        drinkAvailableCount = 0;
        meDrink[] drinkObjs = this.GetComponentsInChildren<meDrink>();
        if (drinkObjs.Length > 0)
        {
            for (int i = drinkObjs.Length - 1; i >= 0; i--)
            {
                // Glasses parented under a power-up table station are kept; every other meDrink
                // child is destroyed.
                if(!(drinkObjs[i].gameObject.transform.parent.gameObject.GetComponent<mePowerUpTableStation>()))
                {
                    Destroy(drinkObjs[i].gameObject);
                }
            }
        }
		if (drinkGlases != null && drinkGlases.Length > 0)
		{
			for (int i = drinkGlases.Length - 1; i >= 0; i--)
			{
				if (drinkGlases[i] != null)
				{
					Destroy(drinkGlases[i]);
				}
			}
		}
		progress.StopProgressBar();
	}
	void StartActions()
	{
		ResetStation();
		StartFillingDrink();
	}

    private void OnDisable()
    {
        Events.onInGame -= SetValuestoStations;
        ProgressBar.onDrinkDone -= MakeDrink;
        meTutorialHandler.onTutorialStart -= OnTutorialStart;
        Events.onGameOver -= OnGameOver;
    }
    private void OnEnable()
    {
        Events.onInGame += SetValuestoStations;
        ProgressBar.onDrinkDone += MakeDrink;
        meTutorialHandler.onTutorialStart += OnTutorialStart;
        Events.onGameOver += OnGameOver;
    }
    void OnGameOver() {
        // The level gate reads iActiveLvl through scriptDrink, not through this instance.
        if (drinkGlases != null && meGameController.CuisineInfo.currentLevel >= scriptDrink.iActiveLvl)
        {
            foreach (GameObject obj in this.drinkGlases)
            {
                if (obj != null)
                {
                    obj.SetActive(false);
                }
            }
        }
        ResetStation();
    }
	public void GetUpgrade()
	{

	}

	public void OnTutorialStart()
	{
		SetValuestoStations();
        // On the drink tutorial level, fill time is forced to 1 and filling starts straight away.
        if (meGameController.CuisineInfo.currentLevel == this.drinkTutorialLevel)
        {
            defaultValue.processTime = 1;
            StartFillingDrink();
        }
    }

	public int GetAvialbleDrinkCount()
	{
		return drinkAvailableCount;
	}

	void StartFillingDrink()
	{
		if(!isDrinkAvialableforLevel())return;
		progress.ActivateProgressBar(defaultValue.processTime, true);
	}

	void MakeDrink()
	{
        // Nothing is made once every slot holds a glass. Glass n sits at initialTransform plus (n
        // × 0.39, 0.02, 0), so the third glass (n = 2) is 0.78 to the right.
        if (drinkGlases.Length > drinkAvailableCount)
		{
			drinkGlases[drinkAvailableCount] = Instantiate(Drink, initialTransform.position + (new Vector3(drinkAvailableCount * .39f, .02f, 0f)), Quaternion.identity) as GameObject;
			drinkGlases[drinkAvailableCount].transform.localScale *= 0.33f;
			drinkGlases[drinkAvailableCount].transform.parent = this.gameObject.transform ;
			drinkGlases[drinkAvailableCount].GetComponent<meDrink>().SetDrinkData(0);
			drinkAvailableCount++;
			// The next fill is queued only while slots remain; a full station stays idle until
			// TranformItem takes a glass.
			if (drinkGlases.Length > drinkAvailableCount)
				Invoke("StartFillingDrink",0.5f);

			if (sudioInGame != null)
			{
				if (meGameController.controller.isGameStateInGame())
					meAudioController.Instance.PlayLocationAudio(source, sudioInGame.processingClip, false);
			}
		}
    }

	public GameObject getItem()
	{
		// Remembers the top glass in drinkInChild, which TranformItem moves, so getItem must be
		// called first.
		if(drinkAvailableCount > 0)
			drinkInChild = drinkGlases[drinkAvailableCount - 1];
		else
			drinkInChild = null;
		return drinkInChild;
	}

	public void TranformItem(GameObject obj)
	{
		if(obj == null)return;

		if (sudioInGame != null)
		{
			meAudioController.Instance.PlayLocationAudio(source, sudioInGame.postProcessingClip, false);
			}
		
		drinkInChild.transform.parent = null;
		drinkInChild.transform.parent = obj.transform;

		drinkInChild.transform.localPosition = new Vector3(0f , 0f , -0.5f);
		// Filling restarts before the count drops; when MakeDrink fires, the freed top slot gets
		// the new glass.
		StartFillingDrink();
		drinkAvailableCount--;
        if (meGameController.controller.isInGameTutorial())
            meTutorialHandler.onProcessComplete();
    }

    /// <summary>
    /// Returns a glass under the station at its stored position and hides it; drinkAvailableCount
    /// is left unchanged.
    /// </summary>
    public void ConsumeDrink(GameObject drink)
    {
        drink.transform.parent = this.transform;
        drink.transform.localPosition = drink.GetComponent<meDrink>().position;
        drink.SetActive(false);
    }
	
	

}
