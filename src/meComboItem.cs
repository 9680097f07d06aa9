/*
 * Serializable combo record holding a name, id, textures with and without add-ons, customer ids
 * and add-on settings.
 */
using System;
using UnityEngine;

[Serializable]
public class meComboItem
{
	public string comboItemName;

	/// <summary>
	/// Starts with two empty slots, which serialized data can replace.
	/// </summary>
	public meItem[] combo = new meItem[2];

	public int comboID;

	public Texture2D comboTexture;

	public Texture2D comboTextureWithAdOns;

	public int[] iCustomersIds;

	public bool hasAddOn;

	public int coastal_AddOn;
}
