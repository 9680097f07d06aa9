using UnityEngine;

/// <summary>
/// Entry point for saving and reloading the player's data from the menus and the sign-in code; the
/// game controller does the work.
/// </summary>
public class DataLoaderController : MonoBehaviour
{
	public static DataLoaderController instance;

	void Awake()
	{
		instance = this;
	}

	public void Save()
	{
		meGameController.controller.Save();
	}

	public void LoadData()
	{
		meGameController.controller.LoadData();
	}
}
