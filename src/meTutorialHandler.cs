/// <summary>
/// Tutorial hooks shared by the stations, the customers and the tutorial overlay. Plain fields, so
/// any class can raise them; each starts as an empty delegate, so raising one with no listener
/// does nothing. Listeners add with += and remove with -=; assigning with = drops every listener.
/// </summary>
public static class meTutorialHandler
{
	public delegate void OnTutorialStart();
	/// <summary>
	/// An in-game tutorial is about to show its first step.
	/// </summary>
	public static OnTutorialStart onTutorialStart = delegate { };

	public delegate void OnTutorialFinish();
	/// <summary>
	/// The running tutorial, in-game or UI, has ended.
	/// </summary>
	public static OnTutorialFinish onTutorialFinish = delegate { };

	public delegate void OnProcessComplete();
	/// <summary>
	/// The player did what the current step asked; the overlay moves to the next step.
	/// </summary>
	public static OnProcessComplete onProcessComplete = delegate { };

	public delegate void OnTutorialStationProcessed();
	/// <summary>
	/// The focused station finished its work (food ready, coins on the table).
	/// </summary>
	public static OnTutorialStationProcessed onTutorialStationProcessed = delegate { };

	public delegate void OnTutorialItemPlaced();
	/// <summary>
	/// An item was put on the focused station and is being processed.
	/// </summary>
	public static OnTutorialItemPlaced onTutorialItemPlaced = delegate { };
}
