/*
 * Shows or hides a card's root object, and lists COIN as the only currency type.
 */
using UnityEngine;

public class UIDailyChallengeCard : MonoBehaviour {


    public GameObject root;

    public enum DailyChallengeCurrencyType
    {
        COIN
    }

    public void Show()
    {
        root.SetActive(true);
    }

    public void Hide()
    {
        root.SetActive(false);
    }
}
