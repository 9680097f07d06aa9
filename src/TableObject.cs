/*
 * A serializable UI property that adds a sprite renderer and drink, redChatni and greenChatni
 * object references.
 */
using System;
using UnityEngine;

[Serializable]
public class TableObject : meUI.UIProperty
{
    public SpriteRenderer itemImage;

    public GameObject drinkObject;
    public GameObject redChatni;
    public GameObject greenChatni;
}
