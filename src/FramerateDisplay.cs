/*
 * Counts frames each second and, every 60 seconds, stores their per-second average in fpsPerMin
 * without drawing anything.
 */
using UnityEngine;

public class FramerateDisplay : MonoBehaviour {
	float elapsedTime;
	
	int frameCount;
	float fpsTime=0f;
	int avgFrameCount;
	int fpsPerMin = 0;
	void Start(){

	}
	// Update is called once per frame
	void Update () {
		elapsedTime += Time.deltaTime;
		frameCount ++;
		fpsTime += Time.deltaTime;
		if (elapsedTime >= 1) {

			avgFrameCount += frameCount;
			frameCount=0;
			elapsedTime=0;
		}
		if (fpsTime >= 60) {
			// Integer division: 1800 frames over the minute gives 30.
			fpsPerMin = avgFrameCount/60;
			avgFrameCount=0;
			fpsTime=0;
		}
	}
}
