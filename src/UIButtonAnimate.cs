/*
 * Gives a button press feedback by scaling it. Pointer down eases the scale toward maxScale.
 * Pointer up eases it back toward minScale and, if onClickEvents has listeners set in the
 * Inspector, invokes them 0.2 s later. Both easing coroutines loop until stopped, so each pointer
 * handler stops the other's routine first. They share refVelocity, so the speed carries across the
 * switch. PopOut separately plays popCurve on x and y.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
#pragma warning disable 0219

[RequireComponent(typeof(Button))]
public class UIButtonAnimate : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

    Vector3 refVelocity;
    public Vector3 minScale = Vector3.one;
    public Vector3 maxScale = Vector3.one;
    public float transitionTime = 0.2f;
    /// When Pop
    public AnimationCurve popCurve;
    public float curveSpeed = 5f;

    Coroutine scaleUpRoutine;
    Coroutine scaleDownRoutine;

    public UnityEvent onClickEvents;

    void OnDisable()
    {
        if (scaleDownRoutine != null)
            StopCoroutine(scaleDownRoutine);

        if (scaleUpRoutine != null)
            StopCoroutine(scaleUpRoutine);
    }

    public void PopOut()
    {
        // popRoutine is a new local on every call, so an OnPop started by an earlier call is not
        // stopped.
        Coroutine popRoutine = null;

        if (popRoutine == null && gameObject.activeSelf)
            popRoutine = StartCoroutine(OnPop());
        else
        {

            if (popRoutine != null)
                StopCoroutine(popRoutine);

            popRoutine = StartCoroutine(OnPop());
        }
    }

    void InvokeFunction()
    {
        onClickEvents.Invoke();
    }


    #region BUTTON_ACTIONS

    public void OnPointerDown(PointerEventData eventData)
    {
        if (scaleDownRoutine != null)
            StopCoroutine(scaleDownRoutine);

        if (GetComponent<Button>().interactable == true)
        {
            scaleUpRoutine = StartCoroutine(OnScaleUp());
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (scaleUpRoutine != null)
            StopCoroutine(scaleUpRoutine);

        if (GetComponent<Button>().interactable == true)
        {
            scaleDownRoutine = StartCoroutine(OnScaleDown());

            // Only persistent listeners are counted, so listeners that were added only from code
            // never trigger the delayed call.
            if (onClickEvents.GetPersistentEventCount() > 0)
            {
                Invoke("InvokeFunction", 0.2f);
            }


        }
    }
    #endregion
    #region MATH
    IEnumerator OnScaleUp()
    {
        while (true)
        {
            // The smooth time scales with frame time: at 60 fps, 0.2 * 60 * 0.0167 is about 0.2 s,
            // and at 30 fps it doubles to about 0.4 s.
            transform.localScale = Vector3.SmoothDamp(transform.localScale, maxScale, ref refVelocity, transitionTime * 60.0f * Time.deltaTime);
            yield return null;
        }
    }

    IEnumerator OnScaleDown()
    {
        while (true)
        {
            transform.localScale = Vector3.SmoothDamp(transform.localScale, minScale, ref refVelocity, transitionTime * 60.0f * Time.deltaTime);
            yield return null;
        }
    }

    IEnumerator OnPop()
    {
        float timer = 0.0f;

        // With curveSpeed 5 the timer runs from 0 to 1 in about 0.2 s, and z stays at 1
        // throughout.
        while (timer <= 1.0f)
        {
            transform.localScale = new Vector3(popCurve.Evaluate(timer), popCurve.Evaluate(timer), 1f);
            timer += curveSpeed * Time.deltaTime;
            yield return null;
        }
    }


    #endregion
}
