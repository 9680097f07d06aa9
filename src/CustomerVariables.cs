/*
 * Groups a customer's effect objects and timing values into serializable classes that Unity can
 * show and save as Inspector fields.
 */
using UnityEngine;



[System.Serializable]
public class Effects
{
    public GameObject angryEffect;
    public GameObject happyEff;
    public GameObject inEffect;
    public GameObject outEffect;



    /// <summary>
    /// Only activates the object; nothing here deactivates it again.
    /// </summary>
    public void PlayHappyEffect()
    {
        happyEff.SetActive(true);
    }


}

[System.Serializable]
public class CustomerVariables
{
    public float customerEatingTime;
    public float customerWaitTime;
    public float customerAngerTime;
    public float customerOrderTime;

   

}
