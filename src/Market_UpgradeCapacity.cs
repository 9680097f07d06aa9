/*
 * Controls an upgrade card that shows capacity as a row of cover objects and can flip to a new
 * picture. Setting Capacity refreshes the covers at once through UpdateCapacity. The animation
 * methods fire the card's Play trigger and, for slot and image changes, apply the visual change
 * 0.2 s later via Invoke. isLassiStation inverts which covers are shown.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0219, 0414

public class Market_UpgradeCapacity : MonoBehaviour
{
    public GameObject[] capacityCovers;
    public Image cardImage;

    Sprite spriteIcon;

    public bool isLassiStation = false;

    int capacity;                                                                       // Capacity Upgraded values

    public int objID;                                                                   // Object any type of machine [e.g. Machines / Tables etc]

    public UpgradeCardType type;                                                        // Upgrade Card type to destinguish various types of upgrade

    void OnEnable()
    {
        cardImage.rectTransform.anchoredPosition = new Vector2(0, 2.1f);
    }

    #region Properties

    public int Capacity
    {
        get
        {
            return capacity;
        }
        set
        {
            capacity = value;
            UpdateCapacity();
        }
    }

    #endregion

    #region Images

    public Sprite getSprite(Texture2D texture)
    {
        // Cuts a fixed 128 x 128 region from the bottom-left corner of the texture with a centred
        // pivot, so the texture must be at least that size.
        Sprite spr = Sprite.Create(texture, new Rect(0, 0, 128, 128), new Vector2(0.5f, 0.5f));
        return spr;
    }

    /// <summary>
    /// Reveals and animates the cover at index capacity, so capacity must be below
    /// capacityCovers.Length; with 4 covers, capacity 3 is the last valid value.
    /// </summary>
    public void IncreaseCapacity()
    {
        if (capacityCovers == null || capacityCovers.Length == 0)
            return;

        cardImage.gameObject.GetComponent<Animator>().SetTrigger("Play");
        capacityCovers[capacity].SetActive(true);
        capacityCovers[capacity].GetComponent<Animator>().SetTrigger("Play");
    }

    public void UpgradeCapacityAnimation()
    {
        if (capacityCovers == null || capacityCovers.Length == 0)
            return;
        cardImage.gameObject.GetComponent<Animator>().SetTrigger("Play");
        Invoke("UpdateCapacitySlot", 0.2f);
    }

    public void UpgradeAnimation()
    {
        if (capacityCovers == null || capacityCovers.Length == 0)
            return;
        cardImage.gameObject.GetComponent<Animator>().SetTrigger("Play");
    }

    /// <summary>
    /// Hides the cover at index capacity when that index exists; a capacity equal to or past the
    /// array length changes nothing.
    /// </summary>
    void UpdateCapacitySlot()
    {
        if (capacityCovers.Length > (capacity))
            capacityCovers[capacity].SetActive(false);
    }

    /// <summary>
    /// Flips the image to the new one.
    /// </summary>
    /// <param name="cardSprite">Card sprite.</param>
    public void FlipImage(Sprite cardSprite)
    {
        // If this is called again within 0.2 s, the newer sprite replaces spriteIcon. The first
        // queued ChangeImage applies it and clears the field, so the second ChangeImage finds null
        // and does nothing.
        spriteIcon = cardSprite;
        cardImage.gameObject.GetComponent<Animator>().SetTrigger("Play");
        if (spriteIcon != null)
            Invoke("ChangeImage", 0.2f);
    }
    public void FlipImage(Texture2D cardSprite)
    {
        spriteIcon = getSprite(cardSprite);
        cardImage.gameObject.GetComponent<Animator>().SetTrigger("Play");
        if (spriteIcon != null)
            Invoke("ChangeImage", 0.2f);
    }
    /// <summary>
    /// Changes the image.
    /// </summary>
    void ChangeImage()
    {
        if (spriteIcon != null)
        {
            cardImage.sprite = spriteIcon;
            spriteIcon = null;
        }
    }

    #endregion

    void UpdateCapacity()
    {
        if (capacityCovers == null || capacityCovers.Length == 0)
            return;

        // The first pass resets every cover to its default state, and the second pass flips the
        // first capacity covers. With 5 covers and capacity 2 on a normal station, covers 0 and 1
        // end hidden and 2 to 4 shown; on the lassi station it is the opposite. A capacity above
        // the cover count would index past the array.
        for (var data = 0; data < capacityCovers.Length; data++)
        {
            if (isLassiStation == true)
                capacityCovers[data].SetActive(false);
            else
                capacityCovers[data].SetActive(true);
        }
        for (var data = 0; data < capacity; data++)
        {
            if (isLassiStation == true)
                capacityCovers[data].SetActive(true);
            else
                capacityCovers[data].SetActive(false);
        }
    }
}
