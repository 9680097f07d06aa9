/*
 * Handles a tap on the dustbin: it tells the player's meContainer to discard what it holds, plays
 * the bin's open animation and throw sound, and advances the trash tutorials. The player reference
 * is taken once in Start, so ThrowItem does nothing if no PlayerController existed then.
 */
using Spine.Unity;
using UnityEngine;

public class meDustbin : MonoBehaviour
{
    protected AudioSource source;
    protected AudioInGame sudioInGame;

    private PlayerController pController;
    private GameObject pControllerObject;
    public SkeletonAnimation dustBinANim;

    private void Init()
    {
        pController = PlayerController.Player;
        if (pController != null)
        {
            pControllerObject = pController.gameObject;
        }
    }

    // Use this for initialization
    void Start()
    {
        Init();
        source = GetComponent<AudioSource>();
        sudioInGame = meAudioController.Instance.getAudioData(gameObject.name);

        if (sudioInGame == null)
        {
            Debug.Log("** NULL **");
        }
    }

    public void ThrowItem()
    {
        if (pController != null)
        {
            meContainer pCont = pControllerObject.GetComponent<meContainer>();
            pCont.OnDustbinClick();
            // Records for the customer generator that trash has been thrown.
            meCustomerGenerator.CGenerator.noTrash = false;

            dustBinANim.state.SetAnimation(0, "DustBinOpenAnim", false);
            // Plays only when audio data was found; Start only logs when it is missing.
            if (sudioInGame != null)
            {
                meAudioController.Instance.PlayLocationAudio(source, sudioInGame.processingClip, false);
            }

            // Finishing the trash tutorial marks the burn tutorial done, clears the trash tutorial
            // flag, re-enables the trash objects and raises the customer-appear event.
            if (meGameController.controller.isInGameTutorial() || UIRoot.root.tutorial.isTrashTutorial)
            {
                meTutorialHandler.onProcessComplete();
                meGameController.CuisineInfo.isBurnTutorialFinish = true;
                UIRoot.root.tutorial.isTrashTutorial = false;
                TutorialController.Instance.ReactivateTrashObjects();
                Events.onCustomerAppear();
            }

            // For the level-6 burn tutorial this only logs and sends an analytics screen event;
            // its flag is not cleared here.
            if (UIRoot.root.tutorial.isBurnFoodOn6thLevel)
            {
                Debug.Log("@@ ** @@ ** @@ Tutorial Food Throw Level 6 Complete...");
                meAnalyticsManager.Instance.setScreenEvent(Screens.Level6_Tap_Bin_To_Trash_Tutorial);
            }
        }
    }
}
