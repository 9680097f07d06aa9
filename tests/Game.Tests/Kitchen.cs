using System.Linq;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// The parts of the Northern kitchen prefab the kitchen jobs use, loaded into the running game as the
/// cuisine card loads it (meGameController.LoadCusineGeomatry keeps a kitchen of this name): one table
/// with its seat, the customers, the raw item plates, a tandoor, the chopping board with its pot, the
/// drink dispenser, the bin (10 units from the player's spot) and the customer collector the result screen
/// empties. The scene filler sets the fields left unset, as a loaded prefab has them.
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

	public static Kitchen Load()
	{
		var k = new Kitchen();
		Engine.BeginScene();
		var root = new GameObject("NorthernKitchen");
		var kitchen = root.AddComponent<meNorthernKitchenController>();
		root.AddComponent<meSectionGeomatry>().kitchenController = kitchen;
		// The generator parents its customers under its own object and drops its first child at game over.
		k.generator = Part("CustomerGenerator", root).AddComponent<meCustomerGenerator>();
		GameObject customer = Customer();
		k.generator.customerPrefabs = new[] { customer, customer, customer };

		k.table = Part("Table", root, typeof(BoxCollider), typeof(AudioSource)).AddComponent<meCustomerLocation>();
		k.table.customerCoinsVariations = Enumerable.Range(0, 3).Select(i => Part("Coins" + i, k.table.gameObject)).ToArray();
		k.table.tipObject = Part("Tip", k.table.gameObject);
		foreach (GameObject shown in k.table.customerCoinsVariations.Concat(new[] { k.table.tipObject })) shown.SetActive(false);
		k.table.tableObject = new TableObject { root = Part("Order", k.table.gameObject) };
		k.table.tableObject.itemImage = Part("Dish", k.table.tableObject.root, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		k.table.tableObject.drinkObject = Part("Drink", k.table.tableObject.root, typeof(SpriteRenderer));
		var seat = Part("Seat", root).AddComponent<meSeat>();
		seat.location = k.table;
		k.table.tableRefPoint = seat.gameObject;
		kitchen.customerSeatsSpace = new[] { seat.gameObject };
		kitchen.customerLocations = new[] { k.table.gameObject };

		k.plates = Enumerable.Range(0, 6).Select(i => Part("RawPlate" + i, root).AddComponent<meRawItemPlate>()).ToArray();
		kitchen.platesForRowItem = k.plates.Select(plate => plate.gameObject).ToArray();

		var tandoor = Part("Tandoor", root).AddComponent<meTandoorStation>();
		tandoor.processID = 1;
		tandoor.upgrades = new[] { new Upgrades { capacity = 1, processTime = 3, burningTime = 2 } };
		k.tandoor = Station<meTandoor>("TandoorSpace", tandoor.gameObject);
		kitchen.tandoorStationSpcae = new[] { k.tandoor.gameObject };

		k.chopper = Station<meChopper>("ChoppingBoard", root);
		k.chopper.processID = 2;
		var chopping = k.chopper.gameObject.AddComponent<meChoppingStation>();
		chopping.processID = 2;
		chopping.upgrades = new[] { new Upgrades { capacity = 1, processTime = 2 } };
		k.pot = Part("ChoppedPot", root, typeof(BoxCollider)).AddComponent<meChoppedContainer>();
		kitchen.choppingStoragePot = new[] { k.pot.gameObject };

		k.drinks = Station<meDrinkStation>("DrinkDispenser", root);
		k.drinks.upgrades = new[] { new Upgrades { capacity = 2, processTime = 1, coinGeneration = 5 } };
		k.drinks.iActiveLvl = 1;
		Part("Initial", k.drinks.gameObject);
		k.drinks.Drink = Prefab("Glass", typeof(SpriteRenderer), typeof(meDrink));
		k.drinks.Drink.GetComponent<meDrink>().iconSpace = k.drinks.Drink.GetComponent<SpriteRenderer>();
		kitchen.drinks = new[] { new UIDrinkData { Name = "Lassi", id = 0 } };
		k.generator.iCustomerindexsSouthernDrink = new[] { 0 };

		k.bin = Part("Dustbin", root).AddComponent<meDustbin>();
		k.bin.transform.position = new Vector3(10f, 0f, 0f);
		meAudioController.Instance.ingameSFX.Add(new AudioInGame { aSource = k.bin.name });
		root.AddComponent<meCustomerGC>();

		kitchen.processingStations = new meStationBase[] { k.tandoor, k.chopper };
		kitchen.ApplianceMapping = new[] { Appliance(tandoor.gameObject, 1), Appliance(chopping.gameObject, 2), Appliance(k.drinks.gameObject, 0) };
		kitchen.decorUpgrades = Enumerable.Range(0, 4).Select(i => new UIDecorUpgrades { type = (DataConst.enDecor)i, upgrades = new[] { new DecorUpgrade() } }).ToArray();
		kitchen.spritePlants = new SpriteRenderer[0];
		kitchen.fryStationSpace = kitchen.warmingStationSpace = kitchen.spicesStoragePot = new GameObject[0];
		Engine.EndScene();
		return k;
	}

	/// Chooses the level's card in the level select and presses Play on the pre-level screen.
	public void Play(int level)
	{
		SelectLevel(level);
		UIRoot.root.preLevelSelect.OnPlayButton();
	}

	public void SelectLevel(int level)
	{
		UIRoot.root.levelSelect.OnLevelSelect(UIRoot.root.levelSelect.dayObjs[0].transform.GetChild(level - 1).GetComponent<UILevelCard>());
		Engine.RunSeconds(0.5f);
	}

	/// A tap on a kitchen object: the player walks there and uses it.
	public void Tap(Component target)
	{
		Player.OnTap(target.gameObject);
		do Engine.RunFrames(1); while (Player.isMove);
	}

	/// Cooks a Paneer Tikka on the tandoor and takes it to the table.
	public void CookAndServe()
	{
		Tap(plates[0]);
		Tap(tandoor);
		Engine.RunSeconds(4f);
		Tap(tandoor);
		Tap(table);
	}

	/// A customer as its prefab holds it: the Spine character, the patience bar under its timer canvas,
	/// and its times for each cuisine (ordering after 0.5 s, waiting 30 s, eating 1 s).
	static GameObject Customer()
	{
		var go = new GameObject("Customer", typeof(SkeletonAnimation));
		go.SetActive(false);
		var customer = go.AddComponent<meCustomer>();
		foreach (FieldInfo f in typeof(meCustomer).GetFields())
			if (f.IsDefined(typeof(SpineAnimation), false)) f.SetValue(customer, f.Name);
		customer.customerSkeleton = go.GetComponent<SkeletonAnimation>();
		customer.cWaitingBar = Part("Bar", Part("InGameTimer", go), typeof(Slider)).GetComponent<Slider>();
		customer.customerVFX = new Effects { angryEffect = Part("Angry", go, typeof(ParticleSystem)) };
		customer.cutomerCuisineSpecificValues = Enumerable.Range(0, 4).Select(i => new CustomerVariables { customerOrderTime = 0.5f, customerWaitTime = 30f, customerEatingTime = 1f }).ToArray();
		customer.customerTipPercent = 20;
		return go;
	}

	/// A station space: its collider and its progress bar.
	static T Station<T>(string name, GameObject parent) where T : Component
	{
		GameObject space = Part(name, parent, typeof(BoxCollider));
		var progress = Part("Progress", space).AddComponent<UIKitchenItemProgress>();
		progress.childObject = Part("Bar", progress.gameObject);
		progress.progressBar = progress.childObject.AddComponent<ProgressBar>();
		progress.progressBar.cookingBar = Part("Cooking", progress.childObject, typeof(Image)).GetComponent<Image>();
		progress.progressBar.burningBar = Part("Burning", progress.childObject, typeof(Image)).GetComponent<Image>();
		return space.AddComponent<T>();
	}

	static ApplianceIdDuo Appliance(GameObject appliance, int id)
	{
		return new ApplianceIdDuo { Appliance = appliance, StationID = id };
	}

	/// A prefab of the project (an asset, outside the scene until instantiated) with its components.
	static GameObject Prefab(string name, params System.Type[] components)
	{
		GameObject prefab = Resources.Load<GameObject>("Prefabs/" + name);
		foreach (System.Type type in components) if (prefab.GetComponent(type) == null) prefab.AddComponent(type);
		return prefab;
	}

	static GameObject Part(string name, GameObject parent, params System.Type[] components)
	{
		var go = new GameObject(name, components);
		go.transform.SetParent(parent.transform);
		return go;
	}
}
