using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// Tracks in a static flag whether the pointer is over this tutorial object.
/// </summary>
public class TutorialDarkObject : MonoBehaviour,IPointerEnterHandler, IPointerDownHandler, IPointerExitHandler 
{
	/// <summary>
	/// Whether the pointer is on the object.
	/// </summary>
	public static bool isClickedOnObject = false;

    void OnEnable()
    {
        isClickedOnObject = false;
    }

    public void Update()
    {


    }

    void OnDisable()
    {
        isClickedOnObject = false;
    }

    /// <summary>
    /// Raises the pointer enter event.
    /// </summary>
    /// <param name="eventData">Event data.</param>
    public void OnPointerEnter(PointerEventData eventData)
    {
        isClickedOnObject = true;
       
    }
   
    /// <summary>
    /// Raises the pointer down event.
    /// </summary>
    /// <param name="eventData">Event data.</param>
	public void OnPointerDown(PointerEventData eventData)
	{
        isClickedOnObject = true;
      
    }


    /// <summary>
    /// Raises the pointer exit event.
    /// </summary>
    /// <param name="eventData">Event data.</param>
    public void OnPointerExit(PointerEventData eventData)
    {
        isClickedOnObject = false;
      
    }

    /// <summary>
    /// Sets the isClickedOnObject false.
    /// </summary>
    void MakeitFalse()
    {
        isClickedOnObject = false;
    }
}
