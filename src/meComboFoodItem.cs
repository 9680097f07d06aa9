/*
 * Unity component that attaches a combo item, an add-on flag and an add-on id to its game object.
 */
using UnityEngine;

public class meComboFoodItem : MonoBehaviour
{
	public meComboItem comboItem;

	public bool hasAddOn;

	public int coastalAddonId;
}
