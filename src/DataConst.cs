/// <summary>
/// Names and ids shared by the data: where each cuisine's levels and kitchen live under Resources,
/// and the appliance (process) and decor ids. The ids are stored in saves and in inspector data,
/// so their values must not change.
/// </summary>
public static class DataConst
{
	/// <summary>
	/// Resources path of the current cuisine's level files without the level number, e.g.
	/// "Levels/Northern/Level" + 1 for Resources/Levels/Northern/Level1.xml.
	/// </summary>
	public static string LoadLevel
	{
		get { return "Levels/" + getCuisineFolder(meGameController.CurrentCusine) + "/Level"; }
	}

	/// <summary>
	/// Name of the current cuisine's kitchen object, the last part of getPrefabpath.
	/// </summary>
	public static string CusineGeometryName
	{
		get { return getCuisineFolder(meGameController.CurrentCusine) + "Kitchen"; }
	}

	/// <summary>
	/// Resources path of the cuisine's kitchen prefab.
	/// </summary>
	public static string getPrefabpath(EnumCusine cusine)
	{
		return "Kitchens/" + getCuisineFolder(cusine) + "Kitchen";
	}

	static string getCuisineFolder(EnumCusine cusine)
	{
		switch (cusine)
		{
			case EnumCusine.Southern:               return "Southern";
			case EnumCusine.Coastal:                return "Coastal";
			case EnumCusine.IndoChiense:            return "IndoChina";
			case EnumCusine.SpecialEventCuisine:    return "Holi";
			default:                                return "Northern";
		}
	}

	/// <summary>
	/// Northern appliances; (int) value is the station's processID. The special event kitchen uses
	/// these too. 7 is the warming line (meGameController's warming tutorial).
	/// </summary>
	public enum enNorthenAppliance
	{
		Drinks = 0,
		Tandoor = 1,
		Chopping = 2,
		Masala = 3,
		Tawa = 4,
		Fryer = 5,
		Kadhai = 6,
		Warming = 7
	}

	/// <summary>
	/// Southern and Coastal appliances (the Coastal kitchen shares this list, and every
	/// meStationPlusControl is typed with it). 6 and 7 are the red and black dipping, 9 the chatni
	/// step of a Southern dish.
	/// </summary>
	public enum enSouhernAppliance
	{
		Drinks = 0,
		Idli = 1,
		Dosa = 2,
		Appam = 3,
		Tawa = 4,
		Fryer = 5,
		RedDipping = 6,
		BlackDipping = 7,
		Soup = 8,
		Chatni = 9,
		Warming = 10
	}

	/// <summary>
	/// IndoChinese appliances: 3 and 4 are the rice and noodle cookers, 5 and 6 the Manchurian and
	/// Schezwan mixing (each brings raw item 6 or 7).
	/// </summary>
	public enum enIndoChinaAppliance
	{
		Drinks = 0,
		Chopping = 1,
		Wok = 2,
		Rice = 3,
		Noodles = 4,
		Manchurian = 5,
		Schezwan = 6,
		Momo = 7,
		Sauce = 8,
		Warming = 9
	}

	/// <summary>
	/// Decor slots; the value is both the decor id and the slot's index in
	/// PlayerData.CuisineData.decorUpgrade (0 table, 1 seats, 2 carpet, 3 plants or aquarium).
	/// </summary>
	public enum enDecor
	{
		Table = 0,
		Seats = 1,
		Carpet = 2,
		Plants = 3
	}
}
