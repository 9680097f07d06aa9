// The game's shared enums. Enums stored by number (saves, inspector data, remote JSON) keep their
// order; new values go at the end.

/// <summary>
/// Cuisines, numbered from 1: iCurrentStars[(int)cuisine - 1], OnCardSelectPlay(1..4) and the
/// level controller's cuisine ids 1-5 all count this way.
/// </summary>
public enum EnumCusine
{
	Northen = 1,
	Southern,
	Coastal,
	IndoChiense,
	SpecialEventCuisine
}

/// <summary>
/// Daily challenge tasks. The names are saved in DailyData and in the "taskName_id" PlayerPrefs
/// keys, so a rename loses saved progress.
/// </summary>
public enum DailyTaskName
{
	notask,
	customerServed,
	serveDadi,
	serverFYC,
	serveAunty,
	serveRahul,
	serveSardar,
	serveAnna,
	serveMarry,
	serveDrink,
	collectTip,
	readRecipe,
	earnStars,
	earn3Stars,
	burnNoItem,
	trashNoItem,
	playNorthan,
	usePremiumItem,
	useCookingBoost,
	useFastPriya,
	useGuaranteedTip,
	useDoubleTip,
	useHeadStart,
	useWarming
}

/// <summary>
/// Rarity of a daily challenge task; the name also picks the card sprite "Task/&lt;name&gt;".
/// </summary>
public enum TaskType
{
	None,
	Common,
	Rare,
	Epic
}

/// <summary>
/// Power-ups. The level XML names them in powerUp, powerUp2 and powerUp3, so names must match it.
/// </summary>
public enum EnumPowerUps
{
	NoPower,
	Precooked_Meal,
	Cooking_Boost,
	Fast_Priya,
	Guranteed_Tip,
	No_Burn,
	Double_Tip,
	Head_Start
}

public enum UIDailyBonusType
{
	COINS,
	DIAMONDS,
	SUPPLY
}

/// <summary>
/// Store product ids of the older shop path; the names are the product ids.
/// </summary>
public enum products
{
	recommended_coin_offer_1,
	recommended_coin_offer_2,
	recommended_coin_offer_3,
	combo_1,
	combo_Diwali_Starter,
	supplies_basket_upgrade,
	supplies_unlimited
}

public enum SpecialOfferType
{
	SpecialOffer1,
	SpecialOffer2,
	SpecialOffer3,
	SpecialOffer4,
	SpecialOffer5
}

public enum OfferPackType
{
	StarterPack
}

/// <summary>
/// Market card kinds; stored by number in inspector data.
/// </summary>
public enum UpgradeCardType
{
	ApplianceUpgrade,
	FoodUpgrade,
	DecorUpgrade,
	RecipeUpgrade
}

/// <summary>
/// What a market upgrade improves; cast to an index into UIMarket.NotifyImages.
/// </summary>
public enum Enum_Market_Card_Detail
{
	ProcessTime,
	BurnTime,
	Capacity,
	Coins,
	Patience
}

/// <summary>
/// Popup ids, cast to the index of the popup title image and text: 0 is the no-connection popup and
/// 2 the purchase message.
/// </summary>
public enum PopUpType
{
	noInternetConnection = 0,
	Message = 2
}

public enum PopupAnimationType
{
	None
}

/// <summary>
/// Reward kind of a store product; stored by number in the remote IAP JSON.
/// </summary>
public enum IapRewardData
{
	COINS,
	GEMS,
	SUPPLIES,
	POWERUP
}

/// <summary>
/// Topping put on a dish by the condiment station.
/// </summary>
public enum SupplementType
{
	Chatni,
	Sambar
}

/// <summary>
/// A day's objective; the level objective is met with three stars.
/// </summary>
public enum LevelObjective
{
	None,
	ThreeStars
}

// Field types of the unused RewardsData (DataContainer.cs).
public enum Rarity
{
	Common,
	Rare,
	Epic
}

public enum CardVariatoin
{
	Normal
}

public enum PowerUpType
{
	None
}
