/*
 * Carries one food object's kitchen state: its item definition, current cooking state, texture
 * stage, and nextPID, the next process it needs. Stations call ProcessDone after a step to advance
 * nextPID along foodItem.processIds. getNextProcessID starts nextPID at the first ID on first use.
 */
using UnityEngine;

public class meFoodItem : MonoBehaviour
{
    public meItem foodItem;
    public int nextPID;
    public iStates currentFoodState;
    public processState pTextureState;
    private bool isPowerUp = false;
    public bool hasAddOn;
    public int coastal_AddOn;
    public bool isDependentFood = false;
    public int _indoChinaDrinkId = -1;

    public void Init()
    {
        foodItem = new meItem();
        currentFoodState = iStates.NONE;
        pTextureState = processState.RAW;
        // 0 means not yet started; -1, set by ProcessDone, means all processes are done.
        nextPID = 0;
    }

    public void SetThisAPowerUp()
    {
        isPowerUp = true;
    }

    public bool isAPowerUp()
    {
        return isPowerUp;
    }

    // only used to change the texture of the food item during each processing phase
    public void ChangeSprite(Texture2D texture)
    {
        Sprite photo = LevelConfigure.getInstance.getSpriteFromTexture(texture);
        gameObject.GetComponent<SpriteRenderer>().sprite = photo;
    }

    /// <summary>
    /// Lazily initializes nextPID, so 0 becomes processIds[0]. For example, with processIds {3, 7}
    /// the first call returns 3.
    /// </summary>
    public int getNextProcessID()
    {
        if (nextPID == 0)
        {
            nextPID = foodItem.processIds[0];
        }

        return nextPID;
    }

    public bool isCooked()
    {
        if (currentFoodState != iStates.COOKED)
        {
            return false;
        }

        return true;
    }

    public bool isBurnt()
    {
        if (currentFoodState == iStates.BURENED)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Finishing the last ID sets nextPID to -1; otherwise nextPID becomes the ID that follows pID.
    /// For example, with processIds {3, 7, 6}, ProcessDone(7) gives 6 and ProcessDone(6) gives -1.
    /// A pID not in the list leaves nextPID unchanged.
    /// </summary>
    public void ProcessDone(int pID)
    {
        if (foodItem.processIds[foodItem.processIds.Length - 1] == pID)
        {
            nextPID = -1;
            return;
        }

        for (int i = 0; i < foodItem.processIds.Length; i++)
        {
            if (foodItem.processIds[i] == pID)
            {
                if (i < foodItem.processIds.Length)
                {
                    nextPID = foodItem.processIds[i + 1];
                }
            }
        }
    }

    public enum iStates
    {
        NONE,
        CHOPPING,
        CHOPPED,
        COOKING,
        COOKED,
        BURENED
    }

    public enum processState
    {
        RAW,
        CHOPPED,
        MASALA,
        COOKED,
        BURN,
        MANCHURIANMIXED,
        SCHEZWANMIXED,
        WITHRICE,
        WITHNOODLE
    }
}
