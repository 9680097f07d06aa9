/*
 * Runs the special offer popup on top of UIBaseProperty, using its Show and Hide unchanged. Awake
 * publishes the instance. Start writes specialAllProduct as JSON to SpecialPack.json under
 * Application.dataPath, then copies pddata's values into the spdData text fields. The buy button
 * passes specialOfferProductId to UIRoot's iapData. The three container classes are serializable
 * so they can be set in the Inspector and written by JsonUtility.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable CS0168
#pragma warning disable 0219
public class meSpecialOffer : UIBaseProperty
{
    public string specialOfferProductId, specialSlashProductId;
    public string path;
    public static meSpecialOffer instance;

    public  SpecialAllProduct specialAllProduct;
    public SpecialPackData spdData;
    public Productdata pddata;
    public List<SpecialPackData> spData = new List<SpecialPackData>();
    public List<Productdata> pData = new List<Productdata>();

   

    void Start()
    {
        path = Application.dataPath + "/SpecialPack.json";
        WriteJsonData();
        SetSpecialCardData();
    }
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }



    /// <summary>
    /// Buies the product by productId
    /// </summary>
    public void onBuyNowButtonClicked()
    {
        UIRoot.root.iapData.BuyProductById(specialOfferProductId);
    }

    /// <summary>
    /// Closes the button clicked
    /// </summary>
    public void onCloseButtonClicked()
    {
        Hide();
    }

    public void WriteJsonData()
    {
        string path = Application.dataPath + "/SpecialPack.json";
        Debug.Log("============>>>>>Path " + path);
        // Only an existing file is overwritten; when it is missing, nothing is created and the
        // path is logged.
        if (File.Exists(path))
        {
            Debug.Log(" wtrite===========>>>>>");
            string json = JsonUtility.ToJson(specialAllProduct);
            Debug.Log(" wtrite===========>>>>>" + json);


            File.WriteAllText(path, json);

        }
        else
        {
            Debug.Log(" @@@@@@@@@@@@@@@@@@     @@@@@ FIle path not found " + path);
        }
    }

    public void SetSpecialCardData()
    {
        // Each SetOfN array holds N entries: the source int arrays and the target Text arrays need
        // at least 1, 2, 3 and 4 elements for sets 1 to 4, or indexing throws.
        spdData.iapValue.text = pddata.iapValue2.ToString();
        spdData.slashValue.text = pddata.slashValue2.ToString();
        spdData.offText.text = pddata.offText2.ToString();
        spdData.Treasure.text = pddata.Treasure2.ToString();
        spdData.specialBgText.text = pddata.specialBgText2.ToString();

        spdData.SetOf1Text[0].text = pddata.SetOf1Text2[0].ToString();
        for (var i = 0; i < 2; i++)
        {
            spdData.SetOf2Text[i].text = pddata.SetOf2Text2[i].ToString();
        }
        for (var i = 0; i < 3; i++)
        {
            spdData.SetOf3Text[i].text = pddata.SetOf3Text2[i].ToString();
        }
        for (var i = 0; i < 4; i++)
        {
            spdData.SetOf4Text[i].text = pddata.SetOf4Text2[i].ToString();
        }
    }
}
/// <summary>
/// Wraps the list in an object because JsonUtility cannot serialize a top-level list.
/// </summary>
[System.Serializable]
public class SpecialAllProduct
{
    public List<Productdata> pData = new List<Productdata>();
}
[System.Serializable]
public class Productdata
{
    public Sprite iconImg;
    public int[] SetOf1Text2;
    public int[] SetOf2Text2;
    public int[] SetOf3Text2;
    public int[] SetOf4Text2;
    public string specialBgText2;
    public string Treasure2;
    public string offText2;
    public string slashValue2;
    public string iapValue2;
    public string googleID;
    public string appleId;
}
/// <summary>
/// Images and texts come in groups of one to four, matching the SetOfN arrays in Productdata.
/// </summary>
[System.Serializable]
public class SpecialPackData
{
    public Image[] SetOf1Img;
    public Text[] SetOf1Text;
    public Image[] SetOf2Img;
    public Text[] SetOf2Text;
    public Image[] SetOf3Img;
    public Text[] SetOf3Text;
    public Image[] SetOf4Img;
    public Text[] SetOf4Text;
    public Image specialBgIcon;
    public Text specialBgText;
    public Text Treasure, offText, slashValue, iapValue;
}
