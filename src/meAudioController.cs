/*
 * Plays the game's music and sound effects from a single instance that Awake stores in a static
 * field. TrackInGameSlow waits for the length of the start music clip, then plays the middle track
 * as a one-shot on UIRoot.root. Background music plays on this object's AudioSource, and the
 * player's music and SFX flags in meGameController.playerDaya control muting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class meAudioController : MonoBehaviour {

    /// <summary>
    /// Replaced by each Awake, so the most recent object wins; it stays null until some Awake has
    /// run.
    /// </summary>
    static meAudioController instance; 
    public List<AudioInGame> ingameSFX;
    public AudioSource audioSource;
    FadingAudioSource fAudioSource;
    public AudioClip uiBackgroundMusic;
    public AudioClip inGameBackgroundMusicStart;
    public AudioClip inGameBackgroundMusicMiddle;
    public AudioClip inGameBackgroundMusicEnd;

    public AudioClip burnFoodCLip;
    public AudioClip uiPopupIn;
    public AudioClip uiPopupOut;
    public AudioClip uiRewardShow;
    public AudioClip uiRewardCollect;
    public AudioClip uiButtonTap;
    public AudioClip uiButtonTapAlt;
    public AudioClip uiMarketItemUpgrade;
    public AudioClip uiLevelSelectionScreen;
    public AudioClip uiLevelFlash;
    public AudioClip uiGameEnd;
    public AudioClip uiGameWin;
    public AudioClip uiGameLose;
    public AudioClip uiGameinWelcome;
    public AudioClip uiCoinReward;
    public AudioClip uiXPReward;
    public AudioClip uiObjectiveComplete;
    public AudioClip uiScoreCounter;

    public AudioClip[] uiStarsWon = new AudioClip[3];

    public AudioClip [] uiStarsWonLevelSelect = new AudioClip[3];


    public static meAudioController Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;


    }
    void OnEnable()
    {
        // Any inspector-assigned audioSource is overwritten here with this GameObject's
        // AudioSource, or null if it has none.
        fAudioSource = GetComponent<FadingAudioSource>();
        audioSource = GetComponent<AudioSource>();


    }
    public void AudioUpdate()
    {
        // Call this after the player's saved sound flags change so the music source picks them up.
        MuteBackgroundAudio(meGameController.playerDaya.isMusicDisabled);
        MuteInGameSFX(meGameController.playerDaya.isSFXDisabled);
    }

    IEnumerator FirstTrackCountdown()
    {
        // Counts down by frame time: with a 12-second start clip, the middle track starts on the
        // first frame where less than 0.01 s remains, about 12 s after the call.
        float slowSeconds = SlowTrackSeconds;
        bool shouldRun = true;
        while(shouldRun)
        {
            if (slowSeconds >= 0.01f)
                slowSeconds -= Time.deltaTime;
            else
            {
                StartInGameMiddle();
                shouldRun = false;
            }
            yield return null;
        }
        
    }

    public void TrackInGameSlow()
    {
        // Each call starts its own countdown, so two calls play the middle track twice.
        StartCoroutine(FirstTrackCountdown());
    }
   

    #region TRACK GAME PROGRESS
    public void StartInGameMiddle()
    {
        UIRoot.root.PlayOneShot(inGameBackgroundMusicMiddle);

    }
    public void StartInGameRush()
    {
        UIRoot.root.PlayOneShot(inGameBackgroundMusicEnd);

    }

    public float SlowTrackSeconds
    {
        get
        {
            return inGameBackgroundMusicStart.length ;
        }
    }

    #endregion




    #region AUDIOMUTE CONTROLS

    public void MuteInGameSFX(bool mute)
    {
    }
    public void MuteBackgroundAudio(bool mute)
    {
        audioSource.mute = mute;
    }
    #endregion

    #region SFX VOLUME CONTROLS

    public void SetInGameSFXVolume(int volumeLevel)
    {
        // AudioSource volume spans 0 to 1, so a whole-number level in practice means silent (0) or
        // full (1).
        foreach (AudioSource a in meSectionGeomatry.geomatry.kitchenController.ingameAudioSources)
            a.volume = volumeLevel;
    } 

    #endregion

    #region INGAME AUDIO
    /// <summary>
    /// Linear search by name: with duplicate names the first entry wins, and no match returns null.
    /// </summary>
    public AudioInGame getAudioData(string sourceName)
    {
        for (int i = 0; i < ingameSFX.Count; i++)
            if (ingameSFX[i].aSource == sourceName)
                return ingameSFX[i];

        return null;
    }

    public void PlayLocationAudio(AudioSource Lsource, AudioClip clip,bool inLoop = false)
    {
        if(clip!=null&&Lsource!=null)
        {
            // Mute is taken from the current SFX setting on every play, so a changed setting
            // applies from the next sound.
            Lsource.mute = meGameController.playerDaya.isSFXDisabled;
            Lsource.loop = inLoop;
            Lsource.PlayOneShot(clip);
        }
        
    }

    #endregion
}
