/*
 * Reveals a set of buttons popTime seconds after PopButton is called. Every button in childs is
 * activated. Each interactable one gets the Indicate trigger if its name contains "reward" in any
 * letter case, and the Pop trigger otherwise.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

#pragma warning disable 0219
public class UIAnimate : MonoBehaviour
{
    public float popTime = 0.5f;

    public Button[] childs;

    public void PopButton()
    {
        Invoke("PlayAfter", popTime);
    }

    void Disable()
    {
        foreach (Button child in childs)
        {
            child.gameObject.SetActive(false);
        }
    }

    #region PrivateFunctions
    void PlayAfter()
    {
        // The coroutine is only started while this object is active, since an inactive object
        // cannot run one; otherwise the call is just logged.
        if (gameObject.activeSelf)
        {
            StartCoroutine(PlayInSequence());
        }
        else
            Debug.Log("gameobject is false");
    }

    IEnumerator PlayInSequence()
    {
        int buttonCount = childs.Length;

        while (buttonCount > 0)
        {
            foreach (Button go in childs)
            {
                go.gameObject.SetActive(true);
                if(go.interactable)
                {
                    if (go.gameObject.name.ToLower().Contains("reward"))
                        go.gameObject.GetComponent<Animator>().SetTrigger("Indicate");
                    else
                        go.gameObject.GetComponent<Animator>().SetTrigger("Pop");
                }
                
            }
            yield return new WaitForSeconds(0.2f);
            // Setting buttonCount to -1 ends the loop, so the buttons are processed once and the
            // coroutine finishes after the 0.2 s wait; an empty childs array skips the loop
            // entirely.
            buttonCount = -1;
        }
    }



    #endregion
}
