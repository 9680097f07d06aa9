using System.Linq;
using UnityEngine;

/// The Northern kitchen as a player reaches it: the Northern card chosen on the cuisine screen loads the
/// example's kitchen prefab (DataConst.getPrefabpath); the parts the kitchen jobs use are looked up in it.
public class Kitchen
{
	public meCustomerGenerator generator;
	public meCustomerLocation table;
	public meRawItemPlate[] plates;
	public meTandoor tandoor;
	public meChopper chopper;
	public meChoppedContainer pot;
	public meDrinkStation drinks;
	public meDustbin bin;

	public meSeat Seat { get { return table.tableRefPoint.GetComponent<meSeat>(); } }
	public PlayerController Player { get { return PlayerController.Player; } }
	public meContainer Hands { get { return meContainer.Contain; } }
	public meFoodItem[] Held { get { return Hands.GetComponentsInChildren<meFoodItem>(); } }

	/// The plate that holds this raw item.
	public meRawItemPlate Plate(int rawItemId)
	{
		return plates.First(plate => plate.GetComponentInChildren<meFoodItem>().foodItem.rawItemId == rawItemId);
	}

	public static Kitchen Load(int card = 1)
	{
		UIRoot.root.cuisineScreen.OnCardSelectPlay(card);
		Engine.RunSeconds(2f);
		meKitchenControllerBase kitchen = meSectionGeomatry.geomatry.kitchenController;
		return new Kitchen {
			generator = Object.FindObjectOfType<meCustomerGenerator>(), table = kitchen.customerLocations[0].GetComponent<meCustomerLocation>(),
			plates = kitchen.platesForRowItem.Select(plate => plate.GetComponent<meRawItemPlate>()).ToArray(),
			tandoor = Object.FindObjectOfType<meTandoor>(), chopper = Object.FindObjectOfType<meChopper>(), pot = Object.FindObjectOfType<meChoppedContainer>(),
			drinks = Object.FindObjectOfType<meDrinkStation>(), bin = Object.FindObjectOfType<meDustbin>() };
	}

	/// Chooses the level's card in the level select and presses Play on the pre-level screen.
	public void Play(int level)
	{
		SelectLevel(level);
		UIRoot.root.preLevelSelect.OnPlayButton();
	}

	public void SelectLevel(int level)
	{
		UIRoot.root.levelSelect.OnLevelSelect(UIRoot.root.levelSelect.dayObjs[(level - 1) / 12].transform.GetChild((level - 1) % 12).GetComponent<UILevelCard>());
		Engine.RunSeconds(0.5f);
	}

	/// A tap on a kitchen object: the player walks there and uses it.
	public void Tap(Component target)
	{
		Player.OnTap(target.gameObject);
		do Engine.RunFrames(1); while (Player.isMove);
	}

	/// Cooks a Paneer Tikka on the tandoor and takes it to the table (the first one unless another is given).
	public void CookAndServe(meCustomerLocation at = null)
	{
		Tap(plates[0]);
		Tap(tandoor);
		Engine.RunSeconds(4f);
		Tap(tandoor);
		Tap(at ?? table);
	}
}
