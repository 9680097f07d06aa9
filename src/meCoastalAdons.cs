/*
 * Maps food item ids to salad and rice textures from a list filled in the inspector.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class meCoastalAdons : MonoBehaviour {
    public static meCoastalAdons instance;
    public List<Data> data = new List<Data>();
    void Awake() {
        instance = this;
    }
    public static meCoastalAdons getInstance {
        get {
            // Searches the scene on every access instead of returning the instance set in Awake.
            return FindObjectOfType<meCoastalAdons>();
        }
    }
    /// <summary>
    /// The first entry with the id wins: add-on code 1 gives the salad texture and 2 the rice
    /// texture; any other code or an unknown id gives null.
    /// </summary>
    public Texture2D getCostalAdonTexture(int foodItemID,int costal_AddOn){
        Texture2D texture = null;
        foreach (Data item in data){
            if(item.foodItemId == foodItemID){
                if(costal_AddOn == 1){
                    texture = item.saladTexture;
                }else if(costal_AddOn == 2){
                    texture = item.riceTexture;
                }
                break;
            }
        }
        return texture;
    }

    #region Loading Data
    [Serializable]
    public class Data {
        public int foodItemId;
        public Texture2D saladTexture;
        public Texture2D riceTexture;
    }
    public void LoadData() {
		
    }
    #endregion
}
