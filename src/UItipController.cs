/*
 * Picks one entry of Tips at random on Awake and shows it in tipText.
 */
using UnityEngine;
using UnityEngine.UI;
public class UItipController : MonoBehaviour
{
	public Text tipText;
	public string[] Tips;
	// Use this for initialization
	void Awake()
    {
		int tipNum = Random.Range(0, Tips.Length);
		tipText.text = Tips[tipNum];
	}

}
