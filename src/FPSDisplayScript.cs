/*
 * Shows frame time and frames per second in the top-left corner, both taken from a smoothed frame
 * duration.
 */
using UnityEngine;

public class FPSDisplayScript : MonoBehaviour
{
	float deltaTime = 0.0f;
	public Color txtColor;
    public float yOffset = 30f;
	void Update()
	{
		// Moves the average 10% of the way toward the latest frame time: from 0.020 s, a 0.030 s
		// frame gives 0.021 s.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}
	
	void OnGUI()
	{
		int w = Screen.width, h = Screen.height;
		
		GUIStyle style = new GUIStyle();
		Rect rect = new Rect(15, yOffset, w, h * 2 / 100);
		
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = h * 4 / 100;
		style.normal.textColor = txtColor;
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		string text = string.Format("{0:0.0} ms - {1:0.} fps ", msec, fps);
		GUI.Label(rect, text, style);
	}
}
