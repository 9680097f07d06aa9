/*
 * Holds one drink's id, name, coin value, special flag and icon, plus its fill state and the local
 * position captured at Start. The data is copied from a UIDrinkData, either looked up by id on the
 * current kitchen controller or passed in directly.
 */
using UnityEngine;

public class meDrink : MonoBehaviour
{
    public int pid;
    /// <summary>
    /// The new modifier hides the inherited Object.name, so assigning this field does not rename
    /// the GameObject.
    /// </summary>
    public new string name;
    public int coins;
    public bool isSpecialDrink = false;

    public SpriteRenderer iconSpace;

    public iState drinkState = iState.None;

    public Vector3 position;

    public enum iState
    {
        None,
        Filling,
        Filled
    }

    void Start()
    {
        position = transform.localPosition;
    }

    public void SetDrinkData(int id)
    {
        UIDrinkData drd = meSectionGeomatry.geomatry.kitchenController.getDrinkDataForID(id);

        pid = drd.id;
        name = drd.Name;
        isSpecialDrink = drd.isSpecialDrink;
        coins = drd.coins;
        this.iconSpace.sprite = drd.icon;
    }

    public void SetDrinkData(UIDrinkData drinkData)
    {
        pid = drinkData.id;
        name = drinkData.Name;
        isSpecialDrink = drinkData.isSpecialDrink;
        coins = drinkData.coins;
        this.iconSpace.sprite = drinkData.icon;
    }
}
