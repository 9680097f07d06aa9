/*
 * Shows the story text entries one after another. Each entry waits its storyTime, then replaces
 * the text and fades it in, while the skip button stays visible until the story-complete event
 * clears its listeners.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIStory : MonoBehaviour
{
    /// <summary>
    /// Set on each OnEnable, so StartStoryText plays the story on the most recently enabled
    /// UIStory.
    /// </summary>
    static UIStory instance;
    [System.Serializable]
    public class Story
    {
        public string _story;
        public float storyTime;
    }

    public Button skipButton;
    public Text txStory;
    public Story[] mainStoryText;
    public float typingSpeed = 0.05f;

    void OnEnable()
    {
        instance = this;
        Events.onStoryComplete += OnStoryComplete;
    }

    void OnDisable()
    {
        Events.onStoryComplete -= OnStoryComplete;
    }

    void OnStoryComplete()
    {
        // Removes every listener on the skip button, including any added elsewhere.
        skipButton.onClick.RemoveAllListeners();
    }

    void OnSkipButtonClick()
    {
        meMainStory.Instance.SkipStory();
    }

    public void StartStoryText()
    {
        instance.PlayStory();
    }

    void PlayStory()
    {        
        StartCoroutine(StartStory());
        skipButton.gameObject.SetActive(true);
    }

    IEnumerator StartStory()
    {
        int storyIndex = 0;
        while(storyIndex < mainStoryText.Length)
        {
            // storyTime is the delay before this entry appears, counted from when the previous
            // entry was shown.
            yield return new WaitForSeconds(mainStoryText[storyIndex].storyTime);
            StartCoroutine(type(mainStoryText[storyIndex]._story));
            storyIndex++;            
        }
    }

    IEnumerator type(string s)
    {
        // Alpha drops to zero instantly, then the colour cross-fade to white with useAlpha set
        // brings it back up over 1.5 seconds.
        txStory.CrossFadeAlpha(0, 0, false);
        txStory.CrossFadeColor(Color.white, 1.5f, true, true);

        txStory.text = s;
        yield return null;
    }
}
