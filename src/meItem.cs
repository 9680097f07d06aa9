/*
 * Serializable definition of a food item that extends its raw item. processIds is the ordered list
 * of processes it goes through, and processLevelTexture is aligned one ahead of it: index 0 is the
 * raw look and index i+1 is the look after processIds[i]. The texture getters map a processing
 * stage to that array.
 */
using UnityEngine;

[System.Serializable]
public class meItem: meRawItem
{
    public int itemId;
    public string itemName;
    public Texture2D[] processLevelTexture;
    public Texture2D dependentTexture;
    public int unlocksInLevel;
    public int[] processIds;
    int upgradeLevel;
    public int[] iCustomersIds;
    public bool hasAddOn;
    protected int pIndex;
    public int dependentItemID = -1;

    public meItem()
    {

    }

    /// <summary>
    /// Copies only the raw ID, name and texture; every other field keeps its default, including
    /// dependentItemID -1.
    /// </summary>
    public meItem(meRawItem baseClass)
    {
        this.rawItemId = baseClass.rawItemId;
        this.rawItemName = baseClass.rawItemName;
        this.rawItemTexture = baseClass.rawItemTexture;
    }

    public Texture2D getCookedTexture()
    {
        // The last texture in the array is the cooked look.
        return processLevelTexture[processLevelTexture.Length - 1];
    }

    /// <summary>
    /// For example, with processIds {3, 7}, proID 7 returns processLevelTexture[2]; an ID not in
    /// the list returns null.
    /// </summary>
    public Texture2D getTextureForThisProcess(int proID)
    {
        for (int i = 0; i < processIds.Length; i++)
        {
            if (proID == processIds[i])
            {
                return processLevelTexture[i + 1];
            }
        }

        return null;
    }

    public Texture2D getRawItemTexture()
    {
        return rawItemTexture;
    }

    public Texture2D getChoppedTexture()
    {
        if (processLevelTexture.Length == 4)
        {
            return processLevelTexture[1];
        }
        else if (processLevelTexture.Length == 3)
        {
            return processLevelTexture[1];
        }

        return null;
    }

    /// <summary>
    /// With four textures the masala look is index 2; with three, chopped and masala share index 1;
    /// any other length gives null.
    /// </summary>
    public Texture2D getMasalaTexture()
    {
        if (processLevelTexture.Length == 4)
        {
            return processLevelTexture[2];
        }
        else if (processLevelTexture.Length == 3)
        {
            return processLevelTexture[1];
        }

        return null;
    }

    /// <summary>
    /// Only RAW, CHOPPED, COOKED and MASALA map to a texture; every other stage returns null.
    /// </summary>
    public Texture2D getTexture2D(meFoodItem.processState state)
    {
        switch (state)
        {
            case meFoodItem.processState.RAW:
                return rawItemTexture;
            case meFoodItem.processState.CHOPPED:
                return getChoppedTexture();
            case meFoodItem.processState.COOKED:
                return getCookedTexture();
            case meFoodItem.processState.MASALA:
                return getMasalaTexture();
        }

        return null;
    }

    public Texture2D getDependentTexture2D()
    {
        return dependentTexture;
    }
}
