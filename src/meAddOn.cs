/*
 * Component storing a southern-appliance process setting and exposing a method that accepts a food
 * item.
 */
using UnityEngine;

public class meAddOn : MonoBehaviour {
    
    public DataConst.enSouhernAppliance process;
    
    public void SupplyAddOn(meFoodItem item)
    {
        if (item.currentFoodState == meFoodItem.iStates.COOKED)
        {
        }
    }
}
