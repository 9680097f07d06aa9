/*
 * Keeps the tandoor station effect objects, reachable through a static Instance that Awake
 * assigns.
 */
using UnityEngine;
using UnityEngine.UI;

public class meInGameVFX : MonoBehaviour
{
    public GameObject[] tandoorStationsEffects;

    private static meInGameVFX instance;

    public static meInGameVFX Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Instance stays null until this component has woken, and the last one to wake wins.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }
}
