/*
 * A station that listens, while enabled, for game-over, in-game, tutorial-start and force-quit
 * events. On entering play it looks up the appliance's stored upgrade level, copies that level's
 * stats into defaultValue, and passes them with the activation flag to SetInitValues. Game over
 * and force quit both destroy the station's food, clear its item references, stop the progress bar
 * and reset the busy and done flags. Tutorial start loads the upgrade values first and then
 * overrides the timings.
 */
using UnityEngine;

public class meStationPlusControl : meStationBase {
	public DataConst.enSouhernAppliance type;
	public bool isActivated;
	public Upgrades defaultValue;
	public Upgrades[] upgrades;
	public int iActiveLvl;

    public virtual void Start () {
		base.Start ();
		// SetCurrentUpgrade looks up the upgrade by processID, so this value decides which
		// appliance's stored level is used.
		processID = (int)type;
		progress = GetComponentInChildren<UIKitchenItemProgress>();
		sudioInGame = meAudioController.Instance.getAudioData (gameObject.name);
	}
    public void OnDisable()
    {
        Events.onGameOver -= OnGameOver;
        Events.onInGame -= SetValuestoStations;
        meTutorialHandler.onTutorialStart -= OnTutorialStart;
        Events.onGameForceQuit -= OnGameForceQuit;
    }
    public void OnEnable()
    {
        Events.onGameOver += OnGameOver;
        Events.onInGame += SetValuestoStations;
        meTutorialHandler.onTutorialStart += OnTutorialStart;
        Events.onGameForceQuit += OnGameForceQuit;
    }

	public virtual void OnGameForceQuit ()
	{
		DestroyStationFood();
        itemOnStation = false;
        item = null;
        multipleItems = null;
        isMultipleItemOnStation = false;

		if (progress != null) {
			progress.StopProgressBar();
		}

		isBusy = false;
		isDone = false;
	}

	public override void OnGameOver () {
		base.OnGameOver ();
		DestroyStationFood();
        itemOnStation = false;
        item = null;
        multipleItems = null;
        isMultipleItemOnStation = false;

		if (progress != null) {
			progress.StopProgressBar();
		}

		isBusy = false;
		isDone = false;
	}

	public virtual void SetValuestoStations ()
	{
		SetCurrentUpgrade();
	}

	public virtual void OnTutorialStart ()
	{
		SetCurrentUpgrade();
		// Tutorial timings are written after the upgrade values so they replace them: processing
		// takes 1, and burning takes 7, or 1 while the trash tutorial runs.
		defaultValue.processTime = 1;
		if(!meGameController.controller.isTrashTutorialRunning()){
			defaultValue.burningTime = 7; 
		}else{
			defaultValue.burningTime = 1;
		}
	}

	public void Activate ()
	{
		isActivated = true;
	}

	public void SetCurrentUpgrade ()
	{
		// The returned level indexes upgrades directly, so it must lie in 0..Length-1; the highest
		// valid index is passed along, e.g. 2 for three entries.
		PlayerData.ItemUpgrades upgrade = meGameController.controller.GetApplianceUpgrade(processID, upgrades.Length - 1);
		
		int upgradeLevel = upgrade.upgradeLevel;

		bool isMaxUpgrade = upgradeLevel == upgrades.Length -1;

        defaultValue.processTime = upgrades[upgradeLevel].processTime;
        defaultValue.burningTime = upgrades[upgradeLevel].burningTime;
        defaultValue.capacity = upgrades[upgradeLevel].capacity;

        DisableifnotAvailforLevel();
	}

	public void DisableifnotAvailforLevel ()
	{

        SetInitValues(isActivated,defaultValue);
	}


}
