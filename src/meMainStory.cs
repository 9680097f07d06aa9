using UnityEngine;

/// <summary>
/// The opening story shown on the first launch: the lines of UIStory one after another, then
/// Events.onStoryComplete, on which UIRoot opens the home screen. The skip button ends it at once.
/// </summary>
public class meMainStory : MonoBehaviour
{
	public static meMainStory Instance;

	public UIStory story;

	/// <summary>
	/// Seconds the last line stays on screen before the story ends.
	/// </summary>
	public float lastLineTime = 3f;

	void Awake()
	{
		Instance = this;
	}

	public void PlayStory()
	{
		meAnalyticsManager.Instance.setScreenEvent(Screens.Story_Start);
		// UIStory removes the listener when the story completes.
		story.skipButton.onClick.AddListener(SkipStory);
		story.StartStoryText();
		float storyLength = lastLineTime;
		foreach (UIStory.Story line in story.mainStoryText)
		{
			storyLength += line.storyTime;
		}
		Invoke("StoryComplete", storyLength);
	}

	public void SkipStory()
	{
		CancelInvoke("StoryComplete");
		meAnalyticsManager.Instance.setScreenEvent(Screens.Story_Skipped);
		Events.onStoryComplete?.Invoke();
	}

	private void StoryComplete()
	{
		meAnalyticsManager.Instance.setScreenEvent(Screens.Story_Complete);
		Events.onStoryComplete?.Invoke();
	}
}
