using UnityEngine;

/// <summary>
/// Used to handle the item upgrades
/// </summary>
[System.Serializable]
public class Upgrades  {
	public int capacity;
	/// <summary>
	/// These are the serialized defaults for a new entry; values set in the inspector override
	/// them.
	/// </summary>
	public int processTime = 20;
	public int burningTime = 5;
	public int coinGeneration = 2;
}
