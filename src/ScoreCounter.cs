using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the number on a reward row up to its target over countTime seconds. StartCounter counts
/// from zero; AddCounter counts on from the shown value and, when it ends, tells the result screen
/// to go on with its next counter (the double reward waits for that).
/// </summary>
public class ScoreCounter : MonoBehaviour
{
    public float countTime = 1f;

    private float shown;
    private float from;
    private int target;
    private float elapsed;
    private bool isCounting;
    private bool isAdding;

    public void Reset()
    {
        isCounting = false;
        shown = 0;
        target = 0;
        GetComponent<Text>().text = "0";
    }

    public void StartCounter(int value)
    {
        Begin(0, value, false);
    }

    public void AddCounter(int value)
    {
        Begin(shown, (int)shown + value, true);
    }

    private void Begin(float start, int end, bool adding)
    {
        from = start;
        target = end;
        elapsed = 0f;
        isAdding = adding;
        isCounting = true;
    }

    private void Update()
    {
        if (!isCounting)
        {
            return;
        }
        elapsed += Time.deltaTime;
        shown = Mathf.Lerp(from, target, elapsed / countTime);
        GetComponent<Text>().text = string.Empty + (int)shown;
        if (elapsed >= countTime)
        {
            isCounting = false;
            shown = target;
            GetComponent<Text>().text = string.Empty + target;
            if (isAdding)
            {
                // The event result screen is a second UIResultScreen; the one above this row is told.
                UIResultScreen screen = GetComponentInParent<UIResultScreen>();
                (screen != null ? screen : UIRoot.root.resultScreen).StartNextCounter();
            }
        }
    }
}
