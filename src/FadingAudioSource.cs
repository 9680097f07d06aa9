using UnityEngine;
using System.Collections;

/// <summary>
/// This script fades the audio source. It can fade out, fade in, play a new clip, or do any! (queued)
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class FadingAudioSource : MonoBehaviour {

    /// <summary>
    /// FadeSpeed is volume per second because it is scaled by Time.deltaTime. For example, fading
    /// from 1.0 to the 0.05 threshold at 0.05/s takes about 19 s.
    /// </summary>
    public float FadeOutThreshold = 0.05f;  // Fade out volume goal
	public float FadeSpeed = 0.05f;         // Speed of fade


	// Read-only fields
	public AudioClip Clip {	get { return audioSource.clip; } }
	public AudioSource Source {	get { return audioSource; } }
	public bool IsPlaying { get { return audioSource.isPlaying; } }
	public bool Loop { get { return audioSource.loop; } }
	public float Volume { get { return audioSource.volume; } }
	
	// Private, local
	private AudioSource audioSource;
	private FadeState fadeState;
	private AudioClip nextClip;
	private bool nextClipLoop;
	private float nextClipVolume;

	// Current state of source
	public enum FadeState  
	{
		None,
		FadingOut,
		FadingIn,
	}
	
	/// <summary>
	/// Queues the next clip.
	/// DoFade = true... Fade out, switch clip, fade in.
	/// DoFade = false... switch clip, fade in.
	/// </summary>
	public void Fade(AudioClip clip, float volume, bool loop, bool doFade)
	{
		// Requesting the clip already assigned does nothing, so asking for the current track never
		// restarts it.
		if (clip == null || clip == audioSource.clip) return;
		
		nextClip = clip;
		nextClipVolume = volume;
		nextClipLoop = loop;
		
		if (audioSource.enabled) {
			if (doFade && IsPlaying) {
				fadeState = FadeState.FadingOut;			
			}
			else {
				FadeToNextClip();
			}
		}
		else {
			// Instant fade  disabled
			FadeToNextClip();
		}
	}
	/// <summary>
	/// Swaps and plays the clip at full volume at once, without changing fadeState or the queued
	/// clip.
	/// </summary>
	public void Fade(AudioClip clip, float volume, bool loop)
	{
		if (clip == null || clip == audioSource.clip) return;
		audioSource.clip = clip;	
		audioSource.loop = loop;
		audioSource.volume = volume;
		audioSource.Play();
		
	}
	public void Play()
	{
		fadeState = FadeState.FadingIn;				
		audioSource.Play();
		
	}
	public void Stop()
	{	
		audioSource.Stop();
		fadeState = FadeState.None;				
	}
    #region old class for fading audio
    public void Fade(float volumeLevel, bool doFade)
    {
        audioSource.volume = volumeLevel;
        StartCoroutine(StartFading(volumeLevel, doFade));
    }

    IEnumerator StartFading(float volume, bool isFadeIn)
    {
        while (true)
        {
            if (isFadeIn && audioSource.volume < volume) {
                audioSource.volume += Time.deltaTime;
            }
            else if (!isFadeIn && audioSource.volume > volume) {
                audioSource.volume -= Time.deltaTime;
            }
            else {
                yield break;
            }
            yield return null;
        }
    }
    #endregion
    void Awake()
	{
		audioSource = GetComponent<AudioSource>();	
		// The source starts silent, so the first clip fades in from zero.
		audioSource.volume = 0;
	}
	void FadeToNextClip()
	{
		audioSource.clip = nextClip;
		audioSource.loop = nextClipLoop;
		// Volume is not reset, so the fade-in starts from the faded-out level. For example, going
		// from 0.05 to 0.5 at 0.05/s takes about 9 s.
		fadeState = FadeState.FadingIn;
		if (audioSource.enabled) {
            audioSource.Play();
		}
	}
	void OnDisable()
	{
		audioSource.enabled=false;
		Stop();
	}
	void OnEnable()
	{
		audioSource.enabled=true;
		// The fade-in target is nextClipVolume, so if no clip has been queued, the fade-in ends on
		// the first frame.
		Play();
	}
	//Manage Fading
	void Update () 
	{
		if (!audioSource.enabled) return;

		if (fadeState == FadeState.FadingOut) 
		{
			if (audioSource.volume > FadeOutThreshold)
				audioSource.volume -= FadeSpeed * Time.deltaTime;

			else 
			{
				// Fully faded out
				FadeToNextClip();
			}
		}
		else if (fadeState == FadeState.FadingIn)
		{
            if (audioSource.volume < nextClipVolume)
			{
				audioSource.volume += FadeSpeed * Time.deltaTime;
			}
			else 
			{
				fadeState = FadeState.None;
			}
		}
	}
}
