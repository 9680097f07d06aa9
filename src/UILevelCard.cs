/*
 * Drives one level-select card: it loads its level when chosen, shows up to three earned stars
 * either at once or one by one with animation and sound, and greys out the card when no stars are
 * earned. SetStars and SetStarsAnimation both set the lock state through ChangeCardStatus before
 * drawing stars.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UILevelCard : MonoBehaviour
{
    private Transform starsRoot;
    public GameObject[] stars,starsBase;
    public Text levelText;
  
    private Image thisSprite;

    public Sprite starBaseGray;
    public Sprite starBase;

    public int currentLevel;

    void Start()
    {
        AttachAnimator();
    }

    private void OnEnable()
    {
        starsRoot = gameObject.transform.Find("StarsCollections");

        thisSprite = GetComponent<Image>();
    }

    private void OnDisable()
    {
        StopCoroutine("PlayStarsOnLevelComplete");
    }

    /// <summary>
    /// Gives every star an Animator using the level-select star controller, which the Play trigger
    /// in PlayStarsOnLevelComplete needs.
    /// </summary>
    private void AttachAnimator()
    {
        for (int i = 0; i < stars.Length; i++)
        {
            if (!stars[i].GetComponent<Animator>())
                stars[i].gameObject.AddComponent<Animator>();
            stars[i].GetComponent<Animator>().runtimeAnimatorController = UIRoot.root.levelSelect.starsAnimator;

        }

    }

    /// <summary>
    /// Sets the cuisine's current level before loading it, then resets the star scores and raises
    /// onLevelLoad, so listeners see the new level.
    /// </summary>
    public void LoadLevel()
    {
        meGameController.CuisineInfo.currentLevel = currentLevel;
        LevelConfigure.getInstance.LoadLevel(currentLevel);

        MeCoinCounter.InitiateStarScores();
        Events.onLevelLoad.Invoke();
    }

    public void ChangeImage(Sprite sprite)
    {
        thisSprite = GetComponent<Image>();
        if (thisSprite != null)
            thisSprite.sprite = sprite;
    }

    public void ResetStars()
    {
        for (int i = 0; i < 3; i++)
        {
            stars[i].SetActive(false);
        }
    }

    /// <summary>
    /// An earned value of 0 locks the card. Otherwise, with earned 2, stars 0 and 1 show and star 2
    /// hides. The stars and starsBase arrays need at least three entries.
    /// </summary>
    public void SetStars(int earned)
    {
        if (earned == 0)
        {
            ChangeCardStatus(false);
        }
        else
        {
            ChangeCardStatus(true);
        }

        for (int i = 0; i < 3; i++)
        {
            if (i < earned)
            {
                stars[i].SetActive(true);
            }
            else
            {
                stars[i].SetActive(false);
            }
        }
    }

    public void SetStarsAnimation(int earned)
    {
        if (earned == 0)
        {
            ChangeCardStatus(false);
        }
        else
        {
            ChangeCardStatus(true);
        }
        // A coroutine cannot run on an inactive object, so an inactive card gets its stars set
        // instantly instead.
        if (gameObject.activeSelf && gameObject.activeInHierarchy)
        {
            StartCoroutine(PlayStarsOnLevelComplete(earned));
        }
        else
        {
            SetStarsIfNotSet(earned);
        }
    }

    private void SetStarsIfNotSet(int starsEarned)
    {
        for (int i = 0; i < 3; i++)
        {
            stars[i].SetActive(false);
        }
        for (int i = 0; i < starsEarned; i++)
        {
            stars[i].SetActive(true);
        }
    }

    void invokeCard(int earned)
    {
       
    }

    /// <summary>
    /// Hides all stars, waits half a second, then shows each earned star with its animation and
    /// sound at 0.35 s steps. With three stars, the last one appears 1.2 s after the start.
    /// </summary>
    private IEnumerator PlayStarsOnLevelComplete(int starsEarned)
    {
        for (int i = 0; i < 3; i++)
        {
            stars[i].SetActive(false);
        }

        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < starsEarned; i++)
        {
            stars[i].SetActive(true);
            stars[i].GetComponent<Animator>().SetTrigger("Play");
            // Sound i comes from uiStarsWonLevelSelect, so that array needs one entry for each
            // earned star.
            meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiStarsWonLevelSelect[i], false);
            yield return new WaitForSeconds(0.35f);
        }
    }

    /// <summary>
    /// Locked cards cannot be pressed and get gray star bases, while unlocked cards use the normal
    /// base sprite.
    /// </summary>
    public void ChangeCardStatus(bool active)
    {
        if (active)
        {
            GetComponent<Button>().interactable = true;
            DisableStarBase(false);
        }
        else
        {
            GetComponent<Button>().interactable = false;
            DisableStarBase(true);
        }
    }

    /// <summary>
    /// Always activates all three bases, and say set to true picks the gray sprite.
    /// </summary>
    private void DisableStarBase(bool say)
    {
        for (int i = 0; i < 3; i++)
        {
            starsBase[i].SetActive(true);
            if (say)
            {
                starsBase[i].GetComponent<Image>().sprite = starBaseGray;
            }
            else
            {
                starsBase[i].GetComponent<Image>().sprite = starBase;
            }
        }
    }
}
