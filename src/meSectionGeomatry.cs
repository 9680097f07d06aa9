/*
 * Sets up a cuisine's kitchen scene at start and exposes its kitchen controller through the static
 * geomatry field. Start marks the cuisine as introduced, loads player data for the current
 * cuisine, prepares customers and level lists, reparents the player, and schedules the market load
 * and the navigation object's activation with Invoke. Decor upgrade coin costs on the kitchen
 * controller can be overwritten from two sources: remote JSON strings held by meFireCompleteTask,
 * applied during Start, and an encrypted file in persistent storage read by getUpdatedDecordata.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using UnityEngine;


public class meSectionGeomatry : MonoBehaviour
{
    /// <summary>
    /// Holds the decorUpgrades array whose coin costs the remote and file data overwrite, and the
    /// stationObject list searched by GetObjectByType.
    /// </summary>
    public meKitchenControllerBase kitchenController;
    public static meSectionGeomatry geomatry;
    public Transform playerParent;
    public Transform playerTarget;

	public GameObject polyNavObj;
    void Awake()
    {
        geomatry = this; 
    }
   
    /// <summary>
    /// Finds the component by searching the loaded scene, so geomatry can be set without waiting
    /// for Awake; it is null when no such object is loaded.
    /// </summary>
    public static void Init(){		
		geomatry = FindObjectOfType<meSectionGeomatry>();
	}

    void Start()
    {
		// Stays off until AcvtivePolyNav runs 0.5 seconds later through Invoke.
		polyNavObj.SetActive(false);
        ReportCuisineIntrduction();

		meGameController.playerDaya.initCuisineData(meGameController.CurrentCusine);
		// For the special event cuisine the appliance list is set after player data is loaded and
		// before the customer generator starts.
		if(meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine){
			meGameController.controller.setApplianceList();
		}
		meCustomerGenerator.CGenerator.OnStart();
		LevelConfigure.getInstance.AddItemsToList();
		LevelConfigure.getInstance.InitDictionary();
        // Invoke finds LoadMarket and AcvtivePolyNav by their string names, so renaming either
        // method stops it from running without any compile error.
        Invoke("LoadMarket", 1);
        TrackInPlayer();
		Invoke("AcvtivePolyNav",0.5f);
        // The coroutine only waits two seconds and one more frame, then ends.
        StartCoroutine(CheckDecorData());
        UpdateDecoreDataRemote();
    }

    /// <summary>
    /// Picks the remote JSON string for the current cuisine; an empty string skips the update, and
    /// cuisines other than the four listed change nothing.
    /// </summary>
    public void UpdateDecoreDataRemote()
    {
        if (meGameController.CurrentCusine == EnumCusine.Northen)
        {
            if (meFireCompleteTask.Instance.remoteNorthDecorData.Length > 0)
            {
                try
                {
                   CuisineDecorDataRemote localREM = JsonUtility.FromJson<CuisineDecorDataRemote>(meFireCompleteTask.Instance.remoteNorthDecorData);
                    // Entries are matched by position: remote entry i updates local decor i only
                    // when both names are equal, and then each upgrade j takes remote cost j.
                    // Example: if entry 2 matches and local decor 2 has three upgrades, those
                    // three costs are replaced, while a name mismatch leaves decor 2 unchanged.
                    for (int i = 0; i < localREM.decorUpgrades.Length; i++)
                    {
                        Debug.Log("Remote Config : Decore item form Decore Object :" + localREM.decorUpgrades[i].DecorName);
                        if (geomatry.kitchenController.decorUpgrades[i].DecorName.Equals(localREM.decorUpgrades[i].DecorName))
                        {
                            for (int j = 0; j < geomatry.kitchenController.decorUpgrades[i].upgrades.Length; j++)
                            {
                                geomatry.kitchenController.decorUpgrades[i].upgrades[j].coinCost = localREM.decorUpgrades[i].upgrades[j].coinCost;
                            }
                        }
                    }
                    Debug.Log("mefireremote CHAnged North DECOR data");
                }
                catch
                {
                    Debug.Log("mefireremote Error Cuisine DECOR north");
                }

            }
        }
        else if (meGameController.CurrentCusine == EnumCusine.Southern)
        {
            // The southern, coastal and Indo-Chinese branches repeat the northern steps, each with
            // its own remote string and log text.
            if (meFireCompleteTask.Instance.remoteSouthDecorData.Length > 0)
            {
                try
                {
                    CuisineDecorDataRemote localREM = JsonUtility.FromJson<CuisineDecorDataRemote>(meFireCompleteTask.Instance.remoteSouthDecorData);
                    for (int i = 0; i < localREM.decorUpgrades.Length; i++)
                    {
                        if (geomatry.kitchenController.decorUpgrades[i].DecorName.Equals(localREM.decorUpgrades[i].DecorName))
                        {
                            for (int j = 0; j < geomatry.kitchenController.decorUpgrades[i].upgrades.Length; j++)
                            {
                                geomatry.kitchenController.decorUpgrades[i].upgrades[j].coinCost = localREM.decorUpgrades[i].upgrades[j].coinCost;
                            }
                        }
                    }
                    Debug.Log("mefireremote CHAnged South DECOR data");
                }
                catch
                {
                    Debug.Log("mefireremote Error Cuisine DECOR south");
                }

            }
        }
        else if (meGameController.CurrentCusine == EnumCusine.Coastal)
        {
            if (meFireCompleteTask.Instance.remoteCoastalDecorData.Length > 0)
            {
                try
                {
                    CuisineDecorDataRemote localREM = JsonUtility.FromJson<CuisineDecorDataRemote>(meFireCompleteTask.Instance.remoteCoastalDecorData);
                    for (int i = 0; i < localREM.decorUpgrades.Length; i++)
                    {
                        if (geomatry.kitchenController.decorUpgrades[i].DecorName.Equals(localREM.decorUpgrades[i].DecorName))
                        {
                            for (int j = 0; j < geomatry.kitchenController.decorUpgrades[i].upgrades.Length; j++)
                            {
                                geomatry.kitchenController.decorUpgrades[i].upgrades[j].coinCost = localREM.decorUpgrades[i].upgrades[j].coinCost;
                            }
                        }
                    }
                    Debug.Log("mefireremote CHAnged  Caostal DECOR data");
                }
                catch
                {
                    Debug.Log("mefireremote Error Cuisine DECOR coastal");
                }

            }
        }
        else if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
        {
            if (meFireCompleteTask.Instance.remoteIndoChinaDecorData.Length > 0)
            {
                try
                {
                    CuisineDecorDataRemote localREM = JsonUtility.FromJson<CuisineDecorDataRemote>(meFireCompleteTask.Instance.remoteIndoChinaDecorData);
                    for (int i = 0; i < localREM.decorUpgrades.Length; i++)
                    {
                        if (geomatry.kitchenController.decorUpgrades[i].DecorName.Equals(localREM.decorUpgrades[i].DecorName))
                        {
                            for (int j = 0; j < geomatry.kitchenController.decorUpgrades[i].upgrades.Length; j++)
                            {
                                geomatry.kitchenController.decorUpgrades[i].upgrades[j].coinCost = localREM.decorUpgrades[i].upgrades[j].coinCost;
                            }
                        }
                    }
                    Debug.Log("mefireremote CHAnged IndoChina DECOR data");
                }
                catch
                {
                    Debug.Log("mefireremote Error Cuisine DECOR indoChina");
                }

            }
        }
    }

    IEnumerator CheckDecorData()
    {
        yield return new WaitForSeconds(2);
        yield return null;
        yield break;
    }

    public void getUpdatedDecordata()
    {
        string decorCusine = string.Empty;
        if (meGameController.CurrentCusine == EnumCusine.Northen)
            decorCusine = "North";
        else if (meGameController.CurrentCusine == EnumCusine.Southern)
            decorCusine = "South";
        else if (meGameController.CurrentCusine == EnumCusine.Coastal)
            decorCusine = "Coastal";
        else if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
            decorCusine = "Indochina";
        // Example: the southern cuisine reads persistentDataPath plus /UpdatedDecorDataSouth, then
        // the update code, then .res; other cuisines get an empty cuisine part in the name.
        string decorFile = Application.persistentDataPath + "/UpdatedDecorData" + decorCusine  + meFireCompleteTask.Instance.updateCode + ".res";
        if (File.Exists(decorFile))
        {
            string decorEncrypt = File.ReadAllText(decorFile);
            try
            {
                // The outer try covers decryption and the inner one covers JSON parsing and
                // copying, so each failure logs its own message and neither is rethrown.
                string decorData = meFireCompleteTask.Decrypt(decorEncrypt);

                try
                {
                    CuisineDecorDataRemote localDECOR = JsonUtility.FromJson<CuisineDecorDataRemote>(decorData);
                    // This loop runs over the local decor list, not the file's, so a file with
                    // fewer entries than the kitchen throws at the first missing index and keeps
                    // the costs copied so far.
                    for (int i = 0; i < geomatry.kitchenController.decorUpgrades.Length; i++)
                    {
                        if (geomatry.kitchenController.decorUpgrades[i].DecorName.Equals(localDECOR.decorUpgrades[i].DecorName))
                        {
                            for (int j = 0; j < geomatry.kitchenController.decorUpgrades[i].upgrades.Length; j++)
                            {
                                geomatry.kitchenController.decorUpgrades[i].upgrades[j].coinCost = localDECOR.decorUpgrades[i].upgrades[j].coinCost;
                            }
                        }
                    }
                }
                catch
                {
                    Debug.Log("^^^^Error occured for DecorJSON");
                }
            }
            catch
            {
                Debug.Log("^^^^ Error occured for Decor Data ");
            }
        }

    }
		
	private void AcvtivePolyNav(){
		polyNavObj.SetActive(true);
	}

    private void TrackInPlayer()
    {
        // Without a level controller instance the player is not reparented, but it is still reset
        // and given playerTarget.
        if (meLevelController.instance == null)
        {
            Debug.LogError("Instance is null here");
        }
        else
        {
		    meLevelController.instance.PlayerObject.transform.parent = playerParent;
        }
        PlayerController.Player.ResetPlayer();
		PlayerController.Player.target = playerTarget;
    }

    void ReportCuisineIntrduction()
    {
        meGameController.CuisineInfo.isCuisineIntroduced = true;
    }

    void LoadMarket()
    {
        // Runs one second after Start through Invoke.
        UIRoot.root.market.SetCuisineMarket();
    }

    //Load is completed
    void LoadingComplete()
    {
        UIRoot.root.splash.Hideloading();
    }
		
    /// <summary>
    /// Returns the first component of type T found in stationObject order, or default(T), which is
    /// null for reference types, when no station has one.
    /// </summary>
    public T GetObjectByType<T>()
    {
        foreach (var obj in kitchenController.stationObject)
        {
            T component = ((GameObject)obj).GetComponent<T>();
            if (component != null)
            {
                return component;
            }
        }

        return default(T);
    }

}
