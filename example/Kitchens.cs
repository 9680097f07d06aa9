// The host's part of the kitchen prefabs: each cuisine's kitchen as its prefab holds it (its controller, the raw
// item plates, the tables with their seats, the customer generator with the customer prefab, the bin and the
// stations its dishes are cooked on), registered at the Resources path the game loads it from
// (DataConst.getPrefabpath), and the sounds the stations look up. A level chosen from the home screen loads it.
using System.Linq;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static class Kitchens
{
	static GameObject customer;

	/// Builds every kitchen prefab and registers it; called while the first scene is built.
	public static void Register()
	{
		customer = Engine.MakePrefab(Customer());
		Register(EnumCusine.Northen, Northern());
		Register(EnumCusine.Southern, Southern());
		Register(EnumCusine.Coastal, Coastal());
		Register(EnumCusine.IndoChiense, IndoChina());
		Register(EnumCusine.SpecialEventCuisine, Holi());
	}

	static void Register(EnumCusine cuisine, GameObject kitchen)
	{
		Resources.Register(DataConst.getPrefabpath(cuisine), Engine.MakePrefab(kitchen));
	}

	/// The Northern kitchen.
	static GameObject Northern()
	{
		return Northern<meNorthernKitchenController>("NorthernKitchen");
	}

	/// The event kitchen: the Northern stations under the event's controller.
	static GameObject Holi()
	{
		return Northern<meHoliKitchenController>("HoliKitchen");
	}

	/// A kitchen of the Northern stations: the tandoor, the chopping board with its pot, the masala mixer with
	/// its spice pots, the tawa, the fryer, the warming line, the power-up table and the drink dispenser.
	static GameObject Northern<T>(string name) where T : meKitchenControllerBase
	{
		GameObject root;
		T kitchen = Kitchen<T>(name, 6, out root);
		// Both controllers declare the tandoor spaces and the chopped-food pots.
		dynamic slots = kitchen;

		var oven = ApplianceSpace<meTandoorStation, meTandoor>("Tandoor", root, 1, Levels(1, 3, 2));
		slots.tandoorStationSpcae = new[] { oven.gameObject };

		var chopper = Station<meChopper>("ChoppingBoard", root);
		chopper.processID = 2;
		var chopping = chopper.gameObject.AddComponent<meChoppingStation>();
		chopping.processID = 2;
		chopping.upgrades = Levels(1, 2);
		slots.choppingStoragePot = new[] { Part("ChoppedPot", root, typeof(BoxCollider)).AddComponent<meChoppedContainer>().gameObject };

		var masala = Station<meMasalaMix>("MasalaMixer", root);
		masala.processID = 3;
		var mixer = masala.gameObject.AddComponent<meMasalaStation>();
		mixer.processID = 3;
		mixer.upgrades = Levels(2, 2);
		kitchen.spicesStoragePot = Enumerable.Range(0, 2).Select(i => Part("SpicePot" + i, root, typeof(BoxCollider)).AddComponent<meMasalaContainer>().gameObject).ToArray();

		var pan = Tawa(root);
		var wok = ApplianceSpace<meFryingStation, meFryer>("Fryer", root, 5, Levels(1, 3, 2));
		wok.panObj = Part("Pan", wok.gameObject);
		Part("Effects", wok.gameObject);
		kitchen.fryStationSpace = new[] { wok.gameObject };

		// The warming line is open from the start; its tutorial runs in level 8, with the Mutton Tikka it warms.
		var warming = Part("WarmingLine", root, typeof(AudioSource)).AddComponent<meWarmingStation>();
		warming.processID = 7;
		warming.isActivated = true;
		warming.iActiveLvl = 8;
		warming.upgrades = Levels(1, 20);
		Sound(warming);
		var warm = Station<meWarming>("WarmingSpace", warming.gameObject);
		warm.plate = Part("Plate", warm.gameObject);
		kitchen.warmingStationSpace = new[] { warm.gameObject };

		var table = Part("PowerUpTable", root, typeof(BoxCollider)).AddComponent<mePowerUpTableStation>();
		table.Drink = Part("Meal", table.gameObject, typeof(SpriteRenderer), typeof(meDrink));
		table.Drink.GetComponent<meDrink>().iconSpace = table.Drink.GetComponent<SpriteRenderer>();
		table.powerupImage = Part("MealImage", table.gameObject, typeof(SpriteRenderer), typeof(Animator)).GetComponent<SpriteRenderer>();

		meDrinkStation drinks = Drinks(root, kitchen, "Lassi");
		// The pre-cooked meal the power-up table serves (the power-up's id), which brings more customers.
		kitchen.drinks = kitchen.drinks.Append(new UIDrinkData { Name = "Pre-cooked Meal", id = 4, isSpecialDrink = true, coins = 20, PercentOfCustomerIncrease = 20, MininimAdditon = 2 }).ToArray();

		kitchen.processingStations = new meStationBase[] { oven, chopper, masala, pan, wok };
		kitchen.ApplianceMapping = new[] { Appliance(drinks.gameObject, 0), Appliance(Holder(oven), 1), Appliance(chopping.gameObject, 2),
			Appliance(mixer.gameObject, 3), Appliance(Holder(pan), 4), Appliance(Holder(wok), 5), Appliance(warming.gameObject, 7) };
		kitchen.stationObject = kitchen.ApplianceMapping.Select(duo => duo.Appliance).ToArray();
		// The colliders a tutorial turns off, the bin's at 6 (the trash tutorial turns it back on).
		GameObject[] colliders = { drinks.gameObject, oven.gameObject, chopper.gameObject, masala.gameObject, pan.gameObject, wok.gameObject,
			root.GetComponentInChildren<meDustbin>().gameObject, warm.gameObject, table.gameObject };
		kitchen.stationsColliders = colliders.Select(obj => new meKitchenControllerBase.StationsColliders { obj = obj }).ToArray();
		return root;
	}

	/// Two more tables with their seats beside the first: the kitchen seats three customers.
	static void Tables(meKitchenControllerBase kitchen, GameObject root)
	{
		for (int i = 1; i < 3; i++)
		{
			var table = Object.Instantiate(kitchen.customerLocations[0], root.transform).GetComponent<meCustomerLocation>();
			table.name = "Table" + i;
			table.locationIndex = i;
			var seat = Part("Seat" + i, root).AddComponent<meSeat>();
			seat.location = table;
			table.tableRefPoint = seat.gameObject;
			kitchen.customerSeatsSpace = kitchen.customerSeatsSpace.Append(seat.gameObject).ToArray();
			kitchen.customerLocations = kitchen.customerLocations.Append(table.gameObject).ToArray();
		}
	}

	/// The Southern kitchen: the idli steamer, the dosa and appam griddles, the tawa (uttapam), the fryer
	/// (vada), the chutney station that tops a dish, and the coffee dispenser.
	static GameObject Southern()
	{
		GameObject root;
		var kitchen = Kitchen<meSouthernKitchenController>("SouthernKitchen", 5, out root);
		meStationBase idli = CoveredStation<meIdli>("Idli", root, DataConst.enSouhernAppliance.Idli);
		meStationBase dosa = CoveredStation<meDosa>("Dosa", root, DataConst.enSouhernAppliance.Dosa);
		meStationBase appam = CoveredStation<meAppam>("Appam", root, DataConst.enSouhernAppliance.Appam);

		var tawaSpace = Tawa(root);
		var fryerSpace = ApplianceSpace<meFryingStation, meFryer>("Fryer", root, 5, Levels(1, 3, 2));
		kitchen.fryStationSpace = new[] { fryerSpace.gameObject };

		var chatni = Part("Chatni", root, typeof(BoxCollider), typeof(AudioSource)).AddComponent<meChatniStation>();
		chatni.processID = 9;
		chatni.supplementPrefab = Prefab("RedChatni", typeof(SpriteRenderer));
		chatni.comboSupplementPrefab = Prefab("GreenChatni", typeof(SpriteRenderer));
		Sound(chatni);

		meDrinkStation drinks = Drinks(root, kitchen, "Filter Coffee");
		kitchen.processingStations = new[] { idli, dosa, appam, tawaSpace, fryerSpace };
		kitchen.ApplianceMapping = new[] { Appliance(idli.gameObject, 1), Appliance(dosa.gameObject, 2), Appliance(appam.gameObject, 3),
			Appliance(Holder(tawaSpace), 4), Appliance(Holder(fryerSpace), 5), Appliance(drinks.gameObject, 0) };
		return root;
	}

	/// A covered station of the Southern kitchen (idli, dosa, appam) with its upgrade table.
	static T CoveredStation<T>(string name, GameObject root, DataConst.enSouhernAppliance type) where T : meStationPlusControl
	{
		var station = Station<T>(name, root);
		station.type = type;
		station.upgrades = Levels(1, 3);
		return station;
	}

	/// The Coastal kitchen: fish on the tawa, prawns in the fryer, the red and black sauce dips with their
	/// pots, the crab and prawn soup pots, the salad and rice toppings, the warming line and the aquarium. Its
	/// customers' drinks are the soups (drink 0 prawn, 1 crab), served from the hands; it has no drink dispenser.
	static GameObject Coastal()
	{
		GameObject root;
		var kitchen = Kitchen<meCoastalKitchenController>("CoastalKitchen", 6, out root);

		meTawa pan = Tawa(root);
		kitchen.tawaStationSpcae = new[] { pan.gameObject };
		meFryer wok = ApplianceSpace<meFryingStation, meFryer>("Fryer", root, 5, Levels(1, 3, 2));
		kitchen.fryStationSpace = new[] { wok.gameObject };
		GameObject tawa = Holder(pan), fryer = Holder(wok);

		kitchen.dippingStoragePot = Enumerable.Range(0, 2).Select(i => Part("DippingPot" + i, kitchen.gameObject, typeof(BoxCollider)).AddComponent<meDippingContainer>().gameObject).ToArray();
		meDipping red = Dipping("RedSauceStation", root, 6), black = Dipping("BlackSauceStation", root, 7);

		meSoup crab = Soup("CrabSoupStation", root, 1, 4), prawn = Soup("PrawnSoupStation", root, 0, 5);
		kitchen.soupObjectReference = new[] { crab.gameObject, prawn.gameObject };
		kitchen.drinks = new[] { new UIDrinkData { Name = "Prawn Soup", id = 0 }, new UIDrinkData { Name = "Crab Soup", id = 1 } };

		// The toppings open with their raw items: salad (9, topping 1) from level 8, rice (8, topping 2) from level 9.
		kitchen.specialRawItemSpace = new[] { "SaladStation", "RiceStation" }.Select((name, i) => {
			GameObject space = Part(name, kitchen.gameObject, typeof(BoxCollider), typeof(AudioSource));
			Part("Lock", space);
			space.AddComponent<meSaladAndRiceStation>().stationId = i + 1;
			Sound(space);
			return space; }).ToArray();
		root.AddComponent<meCoastalAdons>().data = Enumerable.Range(0, 8).Select(id => new meCoastalAdons.Data { foodItemId = id,
			saladTexture = Resources.Load<Texture2D>("Coastal/Salad" + id), riceTexture = Resources.Load<Texture2D>("Coastal/Rice" + id) }).ToList();

		// The warming line is open from the start; its spaces look their sound up by its name.
		var warming = Part("WarmingStation", root, typeof(AudioSource)).AddComponent<meWarmingStation>();
		warming.processID = 10;
		warming.isActivated = true;
		warming.upgrades = Levels(2, 20);
		Sound(warming);
		kitchen.warmingStationSpace = Enumerable.Range(0, 2).Select(i => Station<meWarming>("WarmingSpace" + i, warming.gameObject).gameObject).ToArray();

		kitchen.aquariumAnimObj = Enumerable.Range(0, 2).Select(i => Part("Aquarium" + i, root).AddComponent<SkeletonAnimation>()).ToArray();
		kitchen.aquariumAnim = new[] { ScriptableObject.CreateInstance<SkeletonDataAsset>() };

		kitchen.processingStations = new meStationBase[] { pan, wok, red, black, crab, prawn };
		// The soup tutorials read the crab soup pot at [3] and the prawn soup pot at [4].
		kitchen.stationsColliders = new[] { tawa, fryer, red.gameObject, crab.gameObject, prawn.gameObject, black.gameObject, warming.gameObject }
			.Select(obj => new meKitchenControllerBase.StationsColliders { obj = obj }).ToArray();
		kitchen.ApplianceMapping = new[] { Appliance(tawa, 4), Appliance(fryer, 5), Appliance(red.gameObject, 6), Appliance(black.gameObject, 7),
			Appliance(crab.gameObject, 8), Appliance(prawn.gameObject, 8), Appliance(warming.gameObject, 10) };
		kitchen.stationObject = kitchen.ApplianceMapping.Select(duo => duo.Appliance).ToArray();
		return root;
	}

	/// A sauce dip (process 6 red, 7 black) that hands its dipped items to the kitchen's dipping pots.
	static meDipping Dipping(string name, GameObject root, int processID)
	{
		var dipping = Station<meDipping>(name, root);
		dipping.processID = processID;
		var station = dipping.gameObject.AddComponent<meDippingStation>();
		station.processID = processID;
		station.upgrades = Levels(2, 2);
		return dipping;
	}

	/// A soup pot (process 8) whose soup is handed out as the drink drinkID; its tutorial runs at level iActiveLvl.
	static meSoup Soup(string name, GameObject root, int drinkID, int iActiveLvl)
	{
		var soup = Station<meSoup>(name, root);
		soup.drinkID = drinkID;
		var station = soup.gameObject.AddComponent<meSoupStation>();
		station.processID = 8;
		station.iActiveLvl = iActiveLvl;
		station.upgrades = Levels(1, 3);
		return soup;
	}

	/// The IndoChina kitchen: the wok, the momo steamer, the sauce station, the Manchurian and Schezwan mixers and
	/// the rice and noodle cookers with their pots. Its customers' drinks are the four momos (drink ids 0-3, as
	/// meSauce tags them), served from the hands; it has no drink dispenser, whose glass it could not serve.
	static GameObject IndoChina()
	{
		GameObject root;
		var kitchen = Kitchen<meIndoChinakitchenController>("IndoChinaKitchen", 10, out root);

		meKadhai wok = ApplianceSpace<meFryingStation, meKadhai>("Wok", root, 2, Levels(1, 3, 3));
		kitchen.fryStationSpace = kitchen.tawaStationSpcae = new[] { wok.gameObject };

		var momo = Station<meMomo>("MomoSteamer", root);
		var steamer = momo.gameObject.AddComponent<meMomoStation>();
		steamer.processID = 7;
		steamer.upgrades = Levels(4, 3);
		kitchen.momoObjectReference = new[] { Part("momoRef", momo.gameObject) };

		var sauce = Station<meSauce>("SauceStation", root);
		sauce.processID = 8;
		var sauceStation = sauce.gameObject.AddComponent<meSauceStation>();
		sauceStation.processID = 8;
		sauceStation.upgrades = Levels(4, 20);

		GameObject mixers = Part("MixingStation", root);
		Sound(mixers);
		meMixing manchurian = Mixer("Manchurian", mixers, 5, 6), schezwan = Mixer("Schezwan", mixers, 6, 7);
		meAuto rice = Cooker("RiceCooker", root, 3), noodles = Cooker("NoodleCooker", root, 4);

		string[] momos = { "Chicken Chilly Momo", "Chicken Soya Momo", "Veg Chilly Momo", "Veg Soya Momo" };
		kitchen.drinks = momos.Select((name, i) => new UIDrinkData { Name = name, id = i }).ToArray();
		kitchen.processingStations = new meStationBase[] { wok, momo, sauce, manchurian, schezwan, rice, noodles };
		kitchen.ApplianceMapping = new[] { Appliance(Holder(wok), 2), Appliance(rice.gameObject, 3), Appliance(noodles.gameObject, 4),
			Appliance(manchurian.gameObject, 5), Appliance(schezwan.gameObject, 6), Appliance(momo.gameObject, 7), Appliance(sauce.gameObject, 8) };
		return root;
	}

	/// A mixer under the mixing station (whose name its sound is looked up by), showing the gravy or sauce it adds.
	static meMixing Mixer(string name, GameObject parent, int process, int rawItem)
	{
		var mixer = Station<meMixing>(name, parent);
		mixer.processID = process;
		var station = mixer.gameObject.AddComponent<meMixingStation>();
		station.processID = process;
		station.rawItemId = rawItem;
		Part("item", mixer.gameObject, typeof(SpriteRenderer));
		return mixer;
	}

	/// An auto cooker and the pot it fills with the rice or noodles it cooks.
	static meAuto Cooker(string name, GameObject parent, int process)
	{
		var cooker = Station<meAuto>(name, parent);
		cooker.processID = process;
		var station = cooker.gameObject.AddComponent<meAutoStation>();
		station.processID = process;
		station.upgrades = Levels(1, 3);
		var pot = Part(name + "Pot", parent, typeof(BoxCollider)).AddComponent<meAutoContainer>();
		pot.processID = process;
		Part("item", pot.gameObject);
		station.storagePots = new[] { pot.gameObject };
		return cooker;
	}

	/// An appliance that holds its station space as a child (tandoor, tawa, fryer, wok), with its process id and
	/// upgrades; the space is returned.
	static T ApplianceSpace<TAppliance, T>(string name, GameObject root, int processID, Upgrades[] upgrades) where TAppliance : meKitchenItems where T : Component
	{
		var appliance = Part(name, root).AddComponent<TAppliance>();
		appliance.processID = processID;
		appliance.upgrades = upgrades;
		return Station<T>(name + "Space", appliance.gameObject);
	}

	/// The appliance that holds a station space.
	static GameObject Holder(Component space)
	{
		return space.transform.parent.gameObject;
	}

	/// The tawa (process 4) with its space, whose effects show while it cooks.
	static meTawa Tawa(GameObject root)
	{
		var pan = ApplianceSpace<meTawaStation, meTawa>("Tawa", root, 4, Levels(1, 3, 2));
		Part("Effects", pan.gameObject);
		return pan;
	}

	/// A station's three upgrade levels, as many as its market card sells: each cooks a second faster.
	static Upgrades[] Levels(int capacity, int processTime, int burningTime = 5, int coinGeneration = 2)
	{
		return Enumerable.Range(0, 3).Select(i => new Upgrades { capacity = capacity, processTime = Mathf.Max(1, processTime - i), burningTime = burningTime, coinGeneration = coinGeneration }).ToArray();
	}

	/// A decor slot's three levels: each costs more and keeps customers 5% longer.
	static DecorUpgrade[] Decor()
	{
		return new[] { 0, 300, 600 }.Select(cost => new DecorUpgrade { coinCost = cost, patienceLevelPercentIncrease = 5 }).ToArray();
	}

	/// A kitchen's shared parts: its controller and geometry, the customer generator, three tables with their seats,
	/// the raw item plates, the bin (10 units from the player's spot) and the customer collector.
	static T Kitchen<T>(string name, int plates, out GameObject root) where T : meKitchenControllerBase
	{
		root = new GameObject(name);
		var kitchen = root.AddComponent<T>();
		root.AddComponent<meSectionGeomatry>().kitchenController = kitchen;
		// The generator parents its customers under its own object and drops its first child at game over.
		var generator = Part("CustomerGenerator", root).AddComponent<meCustomerGenerator>();
		generator.customerPrefabs = new[] { customer, customer, customer };
		int[] kinds = { 0, 1, 2 };
		generator.iCustomerindexsNorthenDrink = generator.iCustomerindexsNorthenMeal = generator.iCustomerindexsSouthernDrink = generator.iCustomerindexsSouthernMeal = kinds;
		generator.iCustomerindexsCoastalDrink = generator.iCustomerindexsCoastalMeal = generator.iCustomerindexsIndoChinaDrink = generator.iCustomerindexsIndoChinaMeal = kinds;
		// Serving the dish or the drink gives the customer more patience.
		generator.food_CustomerTimeBoostPercentage = 1.2f;
		generator.drink_CustomerTimeBoostMultiplier = 1.5f;

		var table = Part("Table", root, typeof(BoxCollider), typeof(AudioSource)).AddComponent<meCustomerLocation>();
		table.customerCoinsVariations = Enumerable.Range(0, 3).Select(i => Part("Coins" + i, table.gameObject)).ToArray();
		table.tipObject = Part("Tip", table.gameObject);
		foreach (GameObject shown in table.customerCoinsVariations.Concat(new[] { table.tipObject })) shown.SetActive(false);
		table.tableObject = new TableObject { root = Part("Order", table.gameObject) };
		table.tableObject.itemImage = Part("Dish", table.tableObject.root, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		table.tableObject.drinkObject = Part("Drink", table.tableObject.root, typeof(SpriteRenderer));
		var seat = Part("Seat", root).AddComponent<meSeat>();
		seat.location = table;
		table.tableRefPoint = seat.gameObject;
		kitchen.customerSeatsSpace = new[] { seat.gameObject };
		kitchen.customerLocations = new[] { table.gameObject };

		GameObject top = root;
		kitchen.platesForRowItem = Enumerable.Range(0, plates).Select(i => Part("RawPlate" + i, top, typeof(BoxCollider)).AddComponent<meRawItemPlate>().gameObject).ToArray();

		var bin = Part("Dustbin", root, typeof(BoxCollider)).AddComponent<meDustbin>();
		bin.transform.position = new Vector3(10f, 0f, 0f);
		Sound(bin);
		root.AddComponent<meCustomerGC>();
		kitchen.decorUpgrades = Enumerable.Range(0, 4).Select(i => new UIDecorUpgrades { DecorName = ((DataConst.enDecor)i).ToString(), type = (DataConst.enDecor)i, upgrades = Decor() }).ToArray();
		kitchen.spritePlants = new SpriteRenderer[0];
		kitchen.fryStationSpace = kitchen.warmingStationSpace = kitchen.spicesStoragePot = new GameObject[0];
		Tables(kitchen, root);
		return kitchen;
	}

	/// The drink dispenser, open from level 5, where its tutorial runs, with its glass prefab and the kitchen's drinks.
	static meDrinkStation Drinks(GameObject root, meKitchenControllerBase kitchen, params string[] names)
	{
		var drinks = Station<meDrinkStation>("DrinkDispenser", root);
		drinks.upgrades = Levels(2, 1, 5, 5);
		drinks.iActiveLvl = drinks.drinkTutorialLevel = 5;
		Part("Initial", drinks.gameObject);
		drinks.Drink = Prefab("Glass", typeof(SpriteRenderer), typeof(meDrink));
		drinks.Drink.GetComponent<meDrink>().iconSpace = drinks.Drink.GetComponent<SpriteRenderer>();
		kitchen.drinks = names.Select((name, i) => new UIDrinkData { Name = name, id = i, coins = 5 }).ToArray();
		return drinks;
	}

	/// A customer as its prefab holds it: the Spine character, the patience bar under its timer canvas,
	/// and its times for each cuisine (ordering after 0.5 s, waiting 30 s, eating 1 s).
	static GameObject Customer()
	{
		var go = new GameObject("Customer", typeof(SkeletonAnimation));
		var customer = go.AddComponent<meCustomer>();
		foreach (FieldInfo f in typeof(meCustomer).GetFields())
			if (f.IsDefined(typeof(SpineAnimation), false)) f.SetValue(customer, f.Name);
		customer.customerSkeleton = go.GetComponent<SkeletonAnimation>();
		customer.cWaitingBar = Part("Bar", Part("InGameTimer", go, typeof(UIColoredBar)), typeof(Slider)).GetComponent<Slider>();
		customer.customerVFX = new Effects { angryEffect = Part("Angry", go, typeof(ParticleSystem)) };
		customer.cutomerCuisineSpecificValues = Enumerable.Range(0, 4).Select(i => new CustomerVariables { customerOrderTime = 0.5f, customerWaitTime = 30f, customerEatingTime = 1f }).ToArray();
		customer.customerTipPercent = 20;
		return go;
	}

	/// A station space: its collider, its progress bar and its sound.
	static T Station<T>(string name, GameObject parent) where T : Component
	{
		GameObject space = Part(name, parent, typeof(BoxCollider));
		var progress = Part("Progress", space).AddComponent<UIKitchenItemProgress>();
		progress.childObject = Part("Bar", progress.gameObject);
		progress.progressBar = progress.childObject.AddComponent<ProgressBar>();
		progress.progressBar.cookingBar = Part("Cooking", progress.childObject, typeof(Image)).GetComponent<Image>();
		progress.progressBar.burningBar = Part("Burning", progress.childObject, typeof(Image)).GetComponent<Image>();
		Sound(space);
		return space.AddComponent<T>();
	}

	/// The station's entry in the audio controller's list, looked up by the station's name.
	static void Sound(Object station)
	{
		var audio = Object.FindObjectOfType<meAudioController>();
		if (audio.ingameSFX.All(sfx => sfx.aSource != station.name)) audio.ingameSFX.Add(new AudioInGame { aSource = station.name });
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
