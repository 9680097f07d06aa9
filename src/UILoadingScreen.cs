/*
 * Holds loading-screen references. EnablePlay sets the play object's visibility and fires its
 * "Pop" trigger.
 */
using Spine.Unity;
using System;
using UnityEngine;

[Serializable]
public class UILoadingScreen : meUI.UIProperty
{
    public GameObject playObject;

    public SkeletonAnimation logoObject;

    public GameObject priyaCharacter;

    public void EnablePlay(bool say)
    {
        this.playObject.SetActive(say);
        // The trigger fires even when say is false.
        this.playObject.GetComponent<Animator>().SetTrigger("Pop");
    }

    public void AnimateLogo()
    {
    }
}
