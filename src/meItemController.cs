/*
 * Exposes the food and raw item lists of one shared component through static accessors, so callers
 * need no reference to it.
 */
using UnityEngine;

public class meItemController : MonoBehaviour {
	private static meItemController iController;
	public meFoodItemList foodList;
	public meRawItemList rawList;
	public static meItemController itemController{
		get{
			return iController;
		}
	}
	public static meFoodItemList getFoodList(){
		return iController.foodList;
	}
	public static meRawItemList getRawList(){
		return iController.rawList;
	}
}
