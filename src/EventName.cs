/// <summary>
/// Holds a fixed set of string tags, each exposed as a static property that builds a fresh
/// EventName wrapping a string identical to the property's name. The constructor is private, so
/// these getters are the only way to get an instance. No equality members are defined, so two reads
/// of the same property give two distinct objects that are unequal by reference, and code that
/// needs to match tags should compare Value instead.
/// </summary>
public class EventName {

    /// <summary>
    /// Private, so outside code cannot wrap an arbitrary string here; a different or null string
    /// can only be put on an instance afterwards through the public setter.
    /// </summary>
    private EventName(string value) {
        Value = value;
    }

    /// <summary>
    /// Publicly settable, but a change touches only the object the caller holds, because each
    /// property returns a new object rather than a shared one; for example, setting Value on one
    /// read of Wins leaves the next read of Wins at "Wins".
    /// </summary>
    public string Value { get; set; }

    /// <summary>
    /// Each getter runs and allocates on every access, so reading a tag inside a loop creates one
    /// object per read; keeping the result in a local avoids that and gives the same string.
    /// </summary>
    public static EventName Start_Level { get {return new EventName("Start_Level");}}
    public static EventName End_Level { get {return new EventName("End_Level");}}
    public static EventName Wins { get {return new EventName("Wins");}}
    public static EventName Losses { get {return new EventName("Losses");}}
    public static EventName Retries { get {return new EventName("Retries");}}
    public static EventName First_Purchase_IAP { get {return new EventName("First_Purchase_IAP");}}
    public static EventName IAP { get {return new EventName("IAP");}}
    public static EventName Daily_Challenges { get {return new EventName("Daily_Challenges");}}
    public static EventName Rate_us { get {return new EventName("Rate_us");}}

    public static EventName End_Of_Level_Coins { get {return new EventName("End_Of_Level_Coins");}}
    public static EventName Player_Lifetime { get {return new EventName("Player_Lifetime");}}
    public static EventName On_In_Game_Upgrades_Made { get {return new EventName("On_In_Game_Upgrades_Made");}}
    public static EventName Southern_Unlocked { get {return new EventName("Southern_Unlocked");}}
    public static EventName Coastal_Unlocked { get {return new EventName("Coastal_Unlocked");}}
    public static EventName Indochina_Unlocked { get {return new EventName("Indochina_Unlocked");}}
    public static EventName DailyReward_StreakEnd { get {return new EventName("DailyReward_StreakEnd");}}
    public static EventName Game_Launch { get {return new EventName("Game_Launch");}}
    public static EventName Food_Trash { get {return new EventName("Food_Trash");}}
    public static EventName Cuisine_Unlocked { get {return new EventName("Cuisine_Unlocked");}}
    public static EventName Cuisine_Completed { get {return new EventName("Cuisine_Completed");}}
    public static EventName Item_Upgrade { get {return new EventName("Item_Upgrade");}}
    public static EventName Station_Upgrade { get {return new EventName("Station_Upgrade");}}
    public static EventName Decor_Upgrade { get {return new EventName("Decor_Upgrade");}}
    public static EventName Early_Unlock_Cuisine { get {return new EventName("Early_Unlock_Cuisine");}}
    public static EventName PowerUp_Buy { get {return new EventName("PowerUp_Buy");}}
    public static EventName PowerUp_Used { get {return new EventName("PowerUp_Used");}}
    public static EventName Currency_Conversion { get {return new EventName("Currency_Conversion");}}
    public static EventName Daily_Reward { get {return new EventName("Daily_Reward");}}
    public static EventName Video_Ad_Successful { get {return new EventName("Video_Ad_Successful");}}
    public static EventName Video_Ad_Cancelled { get {return new EventName("Video_Ad_Cancelled");}}
    public static EventName Video_Ad_Failed { get {return new EventName("Video_Ad_Failed");}}
    public static EventName Video_Ad_Request { get {return new EventName("Video_Ad_Request");}}
    public static EventName AB_Test_Variant { get {return new EventName("AB_Test_Variant");}}
    /// <summary>
    /// Tags such as Average_FPS and Loading_Time carry only a name, since the type has no field for
    /// a measured number, so any figure must be passed separately from the returned object.
    /// </summary>
    public static EventName Average_FPS { get {return new EventName("Average_FPS");}}
    public static EventName Player_Test_Bed { get {return new EventName("Player_Test_Bed");}}
    public static EventName Go_For_Cloud { get {return new EventName("Go_For_Cloud");}}
    public static EventName Loading_Time { get {return new EventName("Loading_Time");}}

    public static EventName Forced_Ad_Viewed { get {return new EventName("Forced_Ad_Viewed");}}
    public static EventName Forced_Ad_Failed { get {return new EventName("Forced_Ad_Failed");}}
    public static EventName After_Level4_Tutorial_Free_Gems { get {return new EventName("After_Level4_Tutorial_Free_Gems");}}
    public static EventName IAP_Card_Click { get {return new EventName("IAP_Card_Click");}}
    

}
