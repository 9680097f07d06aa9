using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Class responsible for populating the GUI for the ProgressItem prefab attached to kitchen equipment,
/// This item progress shows how long the item has to cook for and when it starts to burn,
/// there are two seperate GUI sections for this item progress but both are controlled through the ProgressBar class functionality
/// 
/// Connected To: Kitchen Equipment Prefabs (Grill /Toaster etc) 
/// 
/// </summary>
///

public class UIKitchenItemProgress : MonoBehaviour
{
    /// <summary>
    /// Each overload turns on the child object before the bar starts, so the bar is visible while
    /// it runs.
    /// </summary>
    public ProgressBar progressBar;   // Item with script effect on the timer bars and is responsible for the animation event of the item
    
    
    public GameObject childObject;



    public void ActivateProgressBar(float cookingTime, float burningTime)
    {
        childObject.SetActive(true);
        progressBar.StartCooking(cookingTime, burningTime);
        
    }
    public void ActivateProgressBar(float cookingTime)
    {
        childObject.SetActive(true);
        progressBar.StartProgress(cookingTime,false);
    }
    /// <summary>
    /// The isDrink value is not read; choosing this overload is what makes the bar start in drink
    /// mode.
    /// </summary>
    public void ActivateProgressBar(float cookingTime,bool isDrink)
    {
        childObject.SetActive(true);
        progressBar.StartProgress(cookingTime,true);
    }
    public void StopProgressBar()
    {
        progressBar.Stop();
        
    }

    public void AnimateNoBurnTutorial()
    {
        progressBar.SetNoBurnTutorial();

    }
}
