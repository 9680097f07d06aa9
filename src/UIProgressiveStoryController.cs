using System;
using UnityEngine;
using UnityEngine.UI;

public enum PStoryType
{
	CusineStart,
	LevlComplete
}

/// <summary>
/// Story pages shown as the player goes on: when a cuisine starts, or after a given level of it is
/// completed. Each page is shown once; the player closes it with OnClose.
/// </summary>
public class UIProgressiveStoryController : MonoBehaviour
{
	[Serializable]
	public class PStory
	{
		public PStoryType type;
		public EnumCusine cusine;
		/// <summary>
		/// The level just completed; read for LevlComplete only.
		/// </summary>
		public int level;
		public string story;
	}

	public static UIProgressiveStoryController instance;

	public GameObject root;

	public Text txStory;

	public PStory[] stories = new PStory[0];

	void Awake()
	{
		instance = this;
	}

	public void CheckForPStory(PStoryType type)
	{
		foreach (PStory pStory in stories)
		{
			if (pStory.type == type && pStory.cusine == meGameController.CurrentCusine
				&& (type == PStoryType.CusineStart || pStory.level == LevelConfigure.getInstance.currentLevel.levelNumber))
			{
				string key = "PStory_" + type + "_" + (int)pStory.cusine + "_" + pStory.level;
				if (PlayerPrefs.GetInt(key, 0) == 1)
				{
					return;
				}
				PlayerPrefs.SetInt(key, 1);
				txStory.text = pStory.story;
				root.SetActive(true);
				return;
			}
		}
	}

	public void OnClose()
	{
		root.SetActive(false);
	}
}
