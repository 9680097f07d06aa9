/*
 * Shows short-lived number popups. SetFeedbackAt turns on the feedback object at the given index
 * with a value and hides all of them two seconds after the latest call. SetTrashFeedback adds
 * values to a running total and flashes it at the dustbin point. The static Instance is assigned
 * in Start, so it is null before any Start has run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIFeedback : MonoBehaviour {

    static UIFeedback instance;

    public Transform withCoinRoot;
    public Transform dustBinrefPoint;
    public Text textWithCoin;

    public GameObject[] feedbackObject;
    public int trashVal = 0;

    Coroutine coronot;

    public static UIFeedback Instance
    {
        get { return instance; }
    }
    void Start()
    {
        instance = this;
    }
	
	public void SetFeedbackAt (Vector3 pos, bool withCoin, int val , int id)
    {
        feedbackObject[id].SetActive(true);
        feedbackObject[id].GetComponentInChildren<Text>().text = string.Empty + val;

        // The hide, which turns off every feedback object, is pushed back to two seconds after the
        // latest call.
        CancelInvoke("DisableFeedbackCoinCustomer");
        Invoke("DisableFeedbackCoinCustomer", 2.0f);
    }


	public void SetTrashFeedback(int val)
	{  
		// Stopping the running coroutine skips its reset of trashVal, so calls inside the display
		// window add up. For example, 3 and then 2 within half a second show 5.
		if (coronot != null)
		{
			StopCoroutine(coronot);
		}
        trashVal=trashVal+val;
        coronot = StartCoroutine(ShowFeedBack());
	}

	IEnumerator ShowFeedBack()
	{
        // A popup already on screen is turned off for 0.1 s before it shows the new total and
        // moves to the dustbin point.
        withCoinRoot.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        withCoinRoot.gameObject.SetActive(true);
        withCoinRoot.position = dustBinrefPoint.position;
		textWithCoin.text = string.Empty+trashVal;
        yield return new WaitForSeconds(0.4f);
		DisableTrashFeedback();
        // The total resets only when a run finishes. A stopped run leaves it for the next call to
        // add to.
        trashVal = 0;
        yield return null;
    }

	void DisableTrashFeedback()
	{
        withCoinRoot.gameObject.SetActive(false);
	}

    void DisableFeedbackCoinCustomer()
    {
        for (int i = 0; i < feedbackObject.Length; i++)
        {
            feedbackObject[i].SetActive(false);
        }
    }
}
