/*
 * Switches a button between two visual states by showing one of two GameObjects and hiding the
 * other.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class UIToggle : MonoBehaviour
{
    public GameObject activeState;
    public GameObject inactiveState;

    /// <summary>
    /// Holds the last value passed to SetState.
    /// </summary>
    bool currentState;

    /// <summary>
    /// True shows activeState and hides inactiveState, and false does the reverse, so exactly one
    /// of them is active afterwards.
    /// </summary>
    void doChange(bool state)
    {
        if (state)
        {
            activeState.SetActive(true);
            inactiveState.SetActive(false);
        }
        else
        {
            activeState.SetActive(false);
            inactiveState.SetActive(true);
        }
    }

    public void SetState(bool isActive)
    {
        currentState = isActive;
        doChange(isActive);
    }
}
