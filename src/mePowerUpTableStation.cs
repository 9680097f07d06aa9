/*
 * Shows the power-up drink chosen for a table. SetPreCookedMeal with 0 clears the choice and hides
 * the drink and icon. Any other id loads drink data from the kitchen controller, shows the drink
 * and icon, plays the "In" trigger and shows the effects for one second. TranformItem hands a copy
 * of the table's drink to a target object, so the table keeps its drink. Game start, tutorial
 * start and game over hide the display; game over and force quit also clear the selection.
 */
using UnityEngine;

public class mePowerUpTableStation : MonoBehaviour {

    /// <summary>
    /// Reported by isStationEnabled; set by SetPowerUpDrink and cleared by id 0, game over and
    /// force quit.
    /// </summary>
    private bool isEnabled;
    public GameObject Drink;
    public SpriteRenderer powerupImage;
    public GameObject powerUpEffects;
    /// <summary>
    /// 0 means that no drink is selected.
    /// </summary>
    int iDSelected;
    public UIDrinkData drinkData;
    void OnDisable() {
        Events.onInGame -= SetValuestoStations;
        Events.onGameOver -= HidePowerUp;
        meTutorialHandler.onTutorialStart -= OnTutorialStart;
        Events.onGameForceQuit -= OnGameForceQuit;
        // onGameOver has two handlers here, HidePowerUp and OnGameOver, and both are removed.
        Events.onGameOver -= OnGameOver;
    }

    void OnGameOver() {
        isEnabled = false;
        iDSelected = 0;
    }

    void OnEnable() {
        Events.onInGame += SetValuestoStations;
        Events.onGameOver += HidePowerUp;
        meTutorialHandler.onTutorialStart += OnTutorialStart;
        Events.onGameForceQuit += OnGameForceQuit;
        Events.onGameOver += OnGameOver;
    }

    void OnGameForceQuit() {
        isEnabled = false;
        iDSelected = 0;
    }
    void OnTutorialStart() {
        SetValuestoStations();
    }

    void HidePowerUp() {
        powerupImage.gameObject.SetActive(false);
        Drink.SetActive(false);
    }

    void SetValuestoStations() {

        powerupImage.gameObject.SetActive(false);
        Drink.SetActive(false);
    }

    public void SetPreCookedMeal(int id) {
        if (id == 0) {
            iDSelected = 0;
            isEnabled = false;
            powerupImage.gameObject.SetActive(false);
            Drink.SetActive(false);
        }
        else {
            iDSelected = id;
            SetPowerUpDrink(id);
        }
    }

    public int GetSelectedID() {
        return iDSelected;
    }

    public void SetPowerUpDrink(int i) {
        isEnabled = true;
        drinkData = meSectionGeomatry.geomatry.kitchenController.getDrinkDataForID(i);
        Drink.SetActive(true);
        if (drinkData.id == 8) {
            // For drink data id 8, the table drink's renderer is turned off; the copy made in
            // TranformItem turns its own renderer back on.
            Drink.GetComponent<SpriteRenderer>().enabled = false;
        }
        Drink.GetComponent<meDrink>().SetDrinkData(drinkData);
        powerupImage.gameObject.SetActive(true);
        powerupImage.sprite = drinkData.showIcon;
        powerupImage.gameObject.GetComponent<Animator>().SetTrigger("In");
        powerUpEffects.SetActive(true);
        // Called by name after one second.
        Invoke("HideEffects", 1);
    }

    void HideEffects() {
        powerUpEffects.SetActive(false);
    }



    /***
	*	This function confirms if station can be used.
	***/
    public bool isStationEnabled() {
        return isEnabled;
    }

    /***
	*	This function transform or set the pre-cooked item to provided object
	*	Transorms the objects and prepare the station to become vacent
	*	obj : object to transform to (hands or plates, stoege etc)
   ***/
    public void TranformItem(GameObject obj) {

        if (obj == null || Drink == null) {
            return;
        }

        GameObject newObj;
        // The copy starts at the table drink's position and rotation before it is parented.
        newObj = Instantiate(Drink, Drink.gameObject.transform.position, Drink.gameObject.transform.rotation);

        newObj.transform.parent = null;
        newObj.transform.parent = obj.transform;

        // Placed at the target's origin, 0.5 along negative z, at 0.7 scale.
        newObj.transform.localPosition = new Vector3(0f, 0f, -0.5f);
        newObj.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        newObj.GetComponent<meDrink>().SetDrinkData(drinkData);
        newObj.GetComponent<SpriteRenderer>().enabled = true;
        powerupImage.gameObject.GetComponent<Animator>().SetTrigger("Pick");
        if (meGameController.controller.isInGameTutorial()) {
            meTutorialHandler.onProcessComplete();
        }
    }
}
