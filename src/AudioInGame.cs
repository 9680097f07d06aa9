/*
 * Two serializable data holders group audio clips so they can be assigned in the Unity inspector:
 * one for an in-game sound, one for customer reactions.
 */
using System;
using UnityEngine;

[Serializable]
public class AudioInGame
{
    public string aSource;
    public AudioClip processingClip;
    public AudioClip postProcessingClip;
    public bool isOneShot;
    public int indexItem;
   
}

[Serializable]
public class CustomerAudioClips
{
    public AudioClip entryClip;
    public AudioClip orderClip;
    public AudioClip exitClip;
    public AudioClip eatingClip;
    public AudioClip angryClip;
    public AudioClip sadClip;
    public AudioClip drinkClip;
    public AudioClip payClip;
    
}
