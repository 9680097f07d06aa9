using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level select's day pager, on the panel with the ScrollRect. Each child of the content is
/// one page (one day), a viewport width apart. The arrows move one page with a glide; the level
/// select reads _CurrentPage after its own arrow handlers.
/// </summary>
public class ScrollSnapRect : MonoBehaviour
{
    public int _CurrentPage;
    public float lerpSpeed = 10f;
    public Button nextButton;
    public Button prevButton;

    private RectTransform container;
    private float pageWidth;
    private bool isLerping;
    private Vector2 lerpTo;

    /// <summary>
    /// Called once by the level select's Start before any paging.
    /// </summary>
    public void OnStart()
    {
        container = GetComponent<ScrollRect>().content;
        pageWidth = GetComponent<RectTransform>().rect.width;
        nextButton.onClick.AddListener(NextScreen);
        prevButton.onClick.AddListener(PreviousScreen);
    }

    private Vector2 PagePosition(int page)
    {
        return new Vector2(-page * pageWidth, container.anchoredPosition.y);
    }

    public void SetPageToPos(int page)
    {
        isLerping = false;
        _CurrentPage = page;
        container.anchoredPosition = PagePosition(page);
    }

    public void LerpPageToPos(int page)
    {
        _CurrentPage = page;
        lerpTo = PagePosition(page);
        isLerping = true;
    }

    public void stopLearp()
    {
        isLerping = false;
    }

    public void NextScreen()
    {
        if (_CurrentPage < container.childCount - 1)
        {
            LerpPageToPos(_CurrentPage + 1);
        }
    }

    public void PreviousScreen()
    {
        if (_CurrentPage > 0)
        {
            LerpPageToPos(_CurrentPage - 1);
        }
    }

    private void Update()
    {
        if (!isLerping)
        {
            return;
        }
        container.anchoredPosition = Vector2.Lerp(container.anchoredPosition, lerpTo, lerpSpeed * Time.deltaTime);
        if (Vector2.Distance(container.anchoredPosition, lerpTo) < 0.25f)
        {
            container.anchoredPosition = lerpTo;
            isLerping = false;
        }
    }
}
