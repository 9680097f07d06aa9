/// <summary>
/// Holds a closed list of string tags in the same shape as EventName, where each static getter
/// wraps a string equal to its own property name in a new Screens object. Outside code can only get
/// values through these getters, because the constructor is private. Each read allocates a distinct
/// object, and the class adds no equality members, so two reads of Story_Start are unequal by
/// reference and matching must go through Value. The class adds no lookup, ordering or grouping, so
/// callers choose which property to read, and the order of declarations has no meaning when the
/// program runs.
/// </summary>
public class Screens {

    /// <summary>
    /// Private, so the strings below are the only ones an instance starts with; a null or other
    /// string can enter only through the public setter after creation.
    /// </summary>
    private Screens(string value) {
        Value = value;
    }

    /// <summary>
    /// Changing Value on a returned object affects that object alone, since the next read of any
    /// property builds a new one from the literal again.
    /// </summary>
    public string Value { get; set; }

    /// <summary>
    /// Each property follows one form, a getter that builds a new object from a literal; to add a
    /// tag, copy this form, because the literal, not the property name, is what callers receive in
    /// Value.
    /// </summary>
    public static Screens MAKEININDIA_Screen {get {return new Screens("MAKEININDIA_Screen");}}
    public static Screens Permission_Checked_Screen {get {return new Screens("Permission_Checked_Screen");}}
    public static Screens Start_UserAuthentication_Screen {get {return new Screens("Start_UserAuthentication_Screen");}}
    public static Screens Load_CloudDataToLocal_Screen {get {return new Screens("Load_CloudDataToLocal_Screen");}}
    public static Screens Save_LocalDataToCloud_Screen {get {return new Screens("Save_LocalDataToCloud_Screen");}}
    public static Screens SceneSwitch_Screen { get {return new Screens("SceneSwitch_Screen");}}
    public static Screens Analytics_Start_Screen { get {return new Screens("Analytics_Start_Screen");}}
    public static Screens ProgressBar_Screen { get {return new Screens("ProgressBar_Screen");}}
    public static Screens Story_Start { get {return new Screens("Story_Start");}}
    public static Screens Story_Skipped { get {return new Screens("Story_Skipped");}}
    public static Screens Story_Complete { get { return new Screens("Story_Complete");}}
    public static Screens MainMenu_Tutorial_Started { get {return new Screens("MainMenu_Tutorial_Started");}}
    /// <summary>
    /// Comparing Value with == or string.Equals in its default form is ordinal and case-sensitive,
    /// so "Level1_Tutorial_start" here and "Level2_Tutorial_Start" below differ in the case of
    /// their last word, and a check written for one pattern will not match the other.
    /// </summary>
    public static Screens Level1_Tutorial_start { get { return new Screens("Level1_Tutorial_start");}}
    public static Screens Level1_Tutorial_RawItemPick { get {return new Screens("Level1_Tutorial_RawItemPick");}}
    public static Screens Level1_Tutorial_PlacedToTandoor { get {return new Screens("Level1_Tutorial_PlacedToTandoor");}}
    public static Screens Level1_Tutorial_PickupFromTandoor { get {return new Screens("Level1_Tutorial_PickupFromTandoor");}}
    public static Screens Level1_Tutorial_Served { get {return new Screens("Level1_Tutorial_Served");}}
    public static Screens Level1_Tutorial_Collect { get {return new Screens("Level1_Tutorial_Collect");}}
    public static Screens Level1_2xReward { get {return new Screens("Level1_2xReward");}}
    public static Screens Tutorial_KitchenUpgradeTab_Select { get {return new Screens("Tutorial_KitchenUpgradeTab_Select");}}
    public static Screens Tutorial_TandoorUpgrade_Select { get {return new Screens("Tutorial_TandoorUpgrade_Select");}}
    public static Screens Tutorial_MarketClose_Select { get {return new Screens("Tutorial_MarketClose_Select");}}
    /// <summary>
    /// The Ads_watched_for_ entries are separate values with no shared field, so code that wants
    /// all of them must list each property itself.
    /// </summary>
    public static Screens Ads_watched_for_Supplies { get {return new Screens("Ads_watched_for_Supplies");}}
    public static Screens Ads_watched_for_2X { get {return new Screens("Ads_watched_for_2X");}}
    public static Screens Ads_watched_for_Powers { get {return new Screens("Ads_watched_for_Powers");}}
    public static Screens Ads_watched_for_upgrades { get {return new Screens("Ads_watched_for_upgrades");}}
    public static Screens Ads_watched_for_DailyReward { get {return new Screens("Ads_watched_for_DailyReward");}}
    public static Screens Video_Ad_Requested { get {return new Screens("Video_Ad_Requested");}}
    /// <summary>
    /// Video_Ad_Successful and Video_Ad_Cancelled carry the same strings as the same-named
    /// EventName properties, but the two classes are unrelated types, so one cannot be passed where
    /// the other is expected without comparing or copying Value.
    /// </summary>
    public static Screens Video_Ad_Successful { get {return new Screens("Video_Ad_Successful");}}
    /// <summary>
    /// These threshold tags hold no count; nothing here tracks how many ads were watched, so the
    /// caller must decide when 3, 5 or 10 has been reached and which of the three to read.
    /// </summary>
    public static Screens Watched_3plus_Ads { get {return new Screens("Watched_3plus_Ads");}}
    public static Screens Watched_5plus_Ads { get {return new Screens("Watched_5plus_Ads");}}
    public static Screens Watched_10plus_Ads { get {return new Screens("Watched_10plus_Ads");}}
    public static Screens Video_Ad_Cancelled { get {return new Screens("Video_Ad_Cancelled");}}
    /// <summary>
    /// Levels 1 to 12 each have their own property, and no method maps a number to one of them, so
    /// a caller holding level 7 must pick Completed_Level_7 itself, and a level 13 has no tag until
    /// a property is added.
    /// </summary>
    public static Screens Completed_Level_1 { get {return new Screens("Completed_Level_1");}}
    public static Screens Completed_Level_2 { get {return new Screens("Completed_Level_2");}}
    public static Screens Completed_Level_3 { get {return new Screens("Completed_Level_3");}}
    public static Screens Completed_Level_4 { get {return new Screens("Completed_Level_4");}}
    public static Screens Completed_Level_5 { get {return new Screens("Completed_Level_5");}}
    public static Screens Completed_Level_6 { get {return new Screens("Completed_Level_6");}}
    public static Screens Completed_Level_7 { get {return new Screens("Completed_Level_7");}}
    public static Screens Completed_Level_8 { get {return new Screens("Completed_Level_8");}}
    public static Screens Completed_Level_9 { get {return new Screens("Completed_Level_9");}}
    public static Screens Completed_Level_10 { get {return new Screens("Completed_Level_10");}}
    public static Screens Completed_Level_11 { get {return new Screens("Completed_Level_11");}}
    public static Screens Completed_Level_12 { get {return new Screens("Completed_Level_12");}}
    public static Screens Pro_Levels_Reached { get {return new Screens("Pro_Levels_Reached");}}
    /// <summary>
    /// The string here is "Video_Ad_Fail", while EventName uses "Video_Ad_Failed"; code matching
    /// failure tags across both classes by Value has to handle the two strings separately.
    /// </summary>
    public static Screens Video_Ad_Fail { get {return new Screens("Video_Ad_Fail");}}
    public static Screens More_By_EVLARA { get {return new Screens("More_By_EVLARA");}}
    public static Screens Cuisine2_Unlocked { get {return new Screens("Cuisine2_Unlocked");}}
    public static Screens Cuisine3_Unlocked { get {return new Screens("Cuisine3_Unlocked");}}
    public static Screens Cuisine4_Unlocked { get {return new Screens("Cuisine4_Unlocked");}}
    public static Screens Tutorial_level3_Select { get {return new Screens("Tutorial_level3_Select");}}
    public static Screens Tutorial_TAP_AND_HOLD_Success { get {return new Screens("Tutorial_TAP_AND_HOLD_Success");}}
    public static Screens Tutorial_Powerup_Select { get {return new Screens("Tutorial_Powerup_Select");}}
    public static Screens Tutorial_Powerup_Activate { get {return new Screens("Tutorial_Powerup_Activate");}}
    public static Screens Tutorial_FoodUpgradeTab_Select { get {return new Screens("Tutorial_FoodUpgradeTab_Select");}}
    public static Screens Tutorial_PaneerUpgrade_Select { get {return new Screens("Tutorial_PaneerUpgrade_Select");}}
    public static Screens FTUE_Cusine1Select { get {return new Screens("FTUE_Cusine1Select");}}
    public static Screens Google_SignIn_Success { get {return new Screens("Google_SignIn_Success");}}
    public static Screens Google_SignIn_Failed { get {return new Screens("Google_SignIn_Failed");}}
    /// <summary>
    /// The IAP_ entries hold only a label, with no price, amount or product data, so any purchase
    /// details have to travel alongside the returned object.
    /// </summary>
    public static Screens IAP_Starter_Pack { get {return new Screens("IAP_Starter_Pack");}}
    public static Screens IAP_Diwali_Pack { get {return new Screens("IAP_Diwali_Pack");}}
    public static Screens IAP_Holi_Pack { get {return new Screens("IAP_Holi_Pack");}}
    public static Screens IAP_Unlimited_Supplies { get {return new Screens("IAP_Unlimited_Supplies");}}
    public static Screens IAP_Supplies_Large_Pack { get {return new Screens("IAP_Supplies_Large_Pack");}}
    public static Screens IAP_Supplies_Mini_Pack { get {return new Screens("IAP_Supplies_Mini_Pack");}}
    public static Screens IAP_Coins_Mini_Pack { get {return new Screens("IAP_Coins_Mini_Pack");}}
    public static Screens IAP_Coins_Medium_Pack { get {return new Screens("IAP_Coins_Medium_Pack");}}
    public static Screens IAP_Coins_Large_Pack { get {return new Screens("IAP_Coins_Large_Pack");}}
    public static Screens IAP_Coins_Massive_Pack { get {return new Screens("IAP_Coins_Massive_Pack");}}
    /// <summary>
    /// The three Recommended entries differ only by their numeric suffix, and like the level tags
    /// they have no indexed access, so slot 2 is reached only through IAP_Recommended_2.
    /// </summary>
    public static Screens IAP_Recommended_1 { get {return new Screens("IAP_Recommended_1");}}
    public static Screens IAP_Recommended_2 { get {return new Screens("IAP_Recommended_2");}}
    public static Screens IAP_Recommended_3 { get {return new Screens("IAP_Recommended_3");}}
    public static Screens IAP_SupplyBasket_Upgrade { get {return new Screens("IAP_SupplyBasket_Upgrade");}}
    public static Screens PermissionRequired_OK { get {return new Screens("PermissionRequired_OK");}}
    
    /// <summary>
    /// Each Allow and Deny pair is two unrelated values; nothing here stops both from being used
    /// for one request, so the caller decides which one applies.
    /// </summary>
    public static Screens Location_Allow { get {return new Screens("Location_Allow");}}
    public static Screens Location_Deny { get {return new Screens("Location_Deny");}}
    public static Screens RecordAudio_Allow { get {return new Screens("RecordAudio_Allow");}}
    public static Screens RecordAudio_Deny { get {return new Screens("RecordAudio_Deny");}}
    public static Screens Floating_ad_clicked { get {return new Screens("Floating_ad_clicked");}}

    public static Screens Coins_clickedon_powerup { get {return new Screens("Coins_clickedon_powerup");}}
    /// <summary>
    /// The seven day entries cover days 1 to 7 only; a caller holding a day index d has to map it
    /// to the matching property, and an index of 0 or 8 has no tag here.
    /// </summary>
    public static Screens DailyRewardClaimed_day1 { get {return new Screens("DailyRewardClaimed_day1");}}
    public static Screens DailyRewardClaimed_day2 { get {return new Screens("DailyRewardClaimed_day2");}}
    public static Screens DailyRewardClaimed_day3 { get {return new Screens("DailyRewardClaimed_day3");}}
    public static Screens DailyRewardClaimed_day4 { get {return new Screens("DailyRewardClaimed_day4");}}
    public static Screens DailyRewardClaimed_day5 { get {return new Screens("DailyRewardClaimed_day5");}}
    public static Screens DailyRewardClaimed_day6 { get {return new Screens("DailyRewardClaimed_day6");}}
    public static Screens DailyRewardClaimed_day7 { get {return new Screens("DailyRewardClaimed_day7");}}
        /// <summary>
        /// The tutorial step tags from here on are listed in a sequence, but nothing in the class
        /// enforces that order, so code that reports steps must read them in the order it needs.
        /// </summary>
        public static Screens Tap_On_Select_Cuisine_Tutorial { get {return new Screens("Tap_On_Select_Cuisine_Tutorial");}}
    public static Screens Tap_On_Northen_Delight_Tutorial { get {return new Screens("Tap_On_Northen_Delight_Tutorial");}}
    public static Screens Paneer_Tikka_Tap_To_Continue_Tutorial { get {return new Screens("Paneer_Tikka_Tap_To_Continue_Tutorial");}}
    public static Screens Level1_Tutorial_Complete { get {return new Screens("Level1_Tutorial_Complete");}}
    public static Screens Level2_Tutorial_Start { get {return new Screens("Level2_Tutorial_Start");}}
    public static Screens Tandoori_Chicken_Tap_To_Continue_Tutorial { get {return new Screens("Tandoori_Chicken_Tap_To_Continue_Tutorial");}}
    public static Screens Level2_Tutorial_RawItemPick { get {return new Screens("Level2_Tutorial_RawItemPick");}}
    public static Screens Level2_Tutorial_PlacedToTandoor { get {return new Screens("Level2_Tutorial_PlacedToTandoor");}}
    public static Screens Level2_Tutorial_PickupFromTandoor { get {return new Screens("Level2_Tutorial_PickupFromTandoor");}}
    public static Screens Level2_Tutorial_Served { get {return new Screens("Level2_Tutorial_Served");}}
    public static Screens Level2_Tutorial_Complete { get {return new Screens("Level2_Tutorial_Complete");}}
    public static Screens Tutorial_Tap_To_Pick_Lassi { get {return new Screens("Tutorial_Tap_To_Pick_Lassi");}}
    public static Screens Tutorial_Tap_to_Serve_Lassi { get {return new Screens("Tutorial_Tap_to_Serve_Lassi");}}
    public static Screens Tutorial_Tap_To_Vacate_Seat { get {return new Screens("Tutorial_Tap_To_Vacate_Seat");}}
    public static Screens Aloo_Tikka_Tap_To_Continue_Tutorial { get {return new Screens("Aloo_Tikka_Tap_To_Continue_Tutorial");}}
    public static Screens Level5_Tap_To_Pick_Aloo_Tutorial { get {return new Screens("Level5_Tap_To_Pick_Aloo_Tutorial");}}
    public static Screens Level5_Place_For_Chopping_Aloo_Tutorial { get {return new Screens("Level5_Place_For_Chopping_Aloo_Tutorial");}}
    public static Screens Level5_Pick_Chopped_Aloo_Tutorial { get {return new Screens("Level5_Pick_Chopped_Aloo_Tutorial");}}
    public static Screens Level5_Place_Aloo_On_Tandoor_Tutorial { get {return new Screens("Level5_Place_Aloo_On_Tandoor_Tutorial");}}
    public static Screens Level5_Serve_Customer_Aloo_Tikka_Tutorial { get {return new Screens("Level5_Serve_Customer_Aloo_Tikka_Tutorial");}}
    /// <summary>
    /// Level 5 and 6 step names carry their level in the string, unlike the Tutorial_Tap_ entries
    /// above, so filtering by a level prefix in Value only catches the entries that include one.
    /// </summary>
    public static Screens Level6_Tap_To_Pick_First_Time_Burnt_Tutorial { get {return new Screens("Level6_Tap_To_Pick_First_Time_Burnt_Tutorial");}}
    public static Screens Level6_Tap_Bin_To_Trash_Tutorial { get {return new Screens("Level6_Tap_Bin_To_Trash_Tutorial");}}
    public static Screens Daily_Challenges_Unlocked_Tutorial { get {return new Screens("Daily_Challenges_Unlocked_Tutorial");}}

    /// <summary>
    /// Like every entry, this string is the only data the returned object carries, so a receiver
    /// that keys on it will stop matching if the literal is changed, even when the property name
    /// stays the same.
    /// </summary>
    public static Screens Cross_Promo_Tap { get {return new Screens("Cross_Promo_Tap");}}
  
}
