using UnityEngine;

/// <summary>
/// A raw item plate (kitchenController.platesForRowItem); its child meFoodItem is the raw item a
/// tap puts in the player's hands (PlayerController calls meContainer.CreateFoodItem).
/// </summary>
public class meRawItemPlate : MonoBehaviour
{
    /// <summary>
    /// Run on every plate when a tutorial starts: only a plate holding a raw item can be tapped.
    /// </summary>
    public void CheckItemOnPlate()
    {
        GetComponent<BoxCollider>().enabled = GetComponentInChildren<meFoodItem>() != null;
    }
}
