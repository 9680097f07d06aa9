/*
 * Holds the daily challenge task lists in a static meDailyData and saves them as XML in a
 * DailyData file under persistentDataPath. Awake builds empty lists first and then loads, so every
 * fallback has lists to fill. A missing, empty or unreadable save, or one with an empty available
 * pool, leaves the available list filled from the inspector master list. Loaded available and
 * current tasks take their reward and quantity from the master list by id. The data is written on
 * quit and when the app pauses.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

public class meDailyChallengeController : MonoBehaviour
{
    /// <summary>
    /// The controller is static so other scripts can reach it; dailyData is static as well and is
    /// read directly elsewhere.
    /// </summary>
    public static meDailyChallengeController instace;

    /// <summary>
    /// Inspector list of every task. It seeds the available pool and supplies the current reward
    /// and quantity values by id.
    /// </summary>
    public List<meTask> taskMasterList = new List<meTask>();

    private string dataPath;
    public static meDailyData dailyData;


    public bool isNewSetOfData = false;

    private void Awake()
    {
        instace = this;
        dataPath = Application.persistentDataPath + "/DailyData";

        dailyData = new meDailyData();

        initDailyData();
        LoadData();
    }

    private void initDailyData()
    {
        dailyData.avaliableList = new List<meTask>();
        dailyData.unavaliableList = new List<meTask>();
        dailyData.currentList = new List<meTask>();
        // This flag comes from the inspector here, but a loaded save replaces it with the saved
        // value.
        dailyData.isNewDataAvalaible = isNewSetOfData;
    }

    private void Start()
    {

    }

    public void LoadData()
    {
        XmlSerializer formatter = new XmlSerializer(typeof(meDailyData));
        if (File.Exists(dataPath))
        {
            using (FileStream stream = File.Open(dataPath, FileMode.Open))
            {
                // An empty file (a save cut short) is not read; the available list is filled
                // from the master list instead.
                if (stream.Length > 0)
                {
                    dailyData = ReadData(formatter, stream);
                    stream.Close();
                    ValidateTask(dailyData);
                    // An available pool that is empty after loading is refilled with the whole
                    // master list, while the current and unavailable lists are kept as saved.
                    if (!IsListProper())
                    {
                        dailyData.avaliableList.Clear();
                        dailyData.avaliableList.AddRange(taskMasterList);
                    }
                }
                else
                {
                    dailyData.avaliableList.AddRange(taskMasterList);
                }
            }
        }
        else
        {
            dailyData.avaliableList.Clear();
            dailyData.avaliableList.AddRange(taskMasterList);
        }

    }

    /// <summary>
    /// XmlSerializer reports malformed XML as an InvalidOperationException. In that case, or when
    /// the result is null, the freshly initialized data with empty lists is kept.
    /// </summary>
    private meDailyData ReadData(XmlSerializer formatter, Stream stream)
    {
        try
        {
            meDailyData data = (meDailyData)formatter.Deserialize(stream);
            if (data != null)
            {
                return data;
            }
        }
        catch (InvalidOperationException)
        {
        }
        return dailyData;
    }

    /// <summary>
    /// Copies reward and quantity from the master entry with the same id into the available and
    /// current tasks, so inspector changes reach saved tasks. Unavailable entries keep their saved
    /// values, and ids with no master entry are left unchanged.
    /// </summary>
    private void ValidateTask(meDailyData data)
    {
        if (data == null) { return; }

        PrintList();

        for (int i = 0; i < data.avaliableList.Count; i++)
        {
            for (int j = 0; j < taskMasterList.Count; j++)
            {
                if (data.avaliableList[i].id == taskMasterList[j].id)
                {
                    data.avaliableList[i].rewardCoinCount = taskMasterList[j].rewardCoinCount;
                    data.avaliableList[i].taskQuantity = taskMasterList[j].taskQuantity;
                }
            }
        }
        for (int i = 0; i < data.currentList.Count; i++)
        {
            for (int j = 0; j < taskMasterList.Count; j++)
            {
                if (data.currentList[i].id == taskMasterList[j].id)
                {
                    data.currentList[i].rewardCoinCount = taskMasterList[j].rewardCoinCount;
                    data.currentList[i].taskQuantity = taskMasterList[j].taskQuantity;
                }
            }
        }
    }
    private bool IsListProper()
    {
        if (dailyData.avaliableList.Count == 0)
        {
            return false;
        }
        return true;
    }

    public void Save()
    {
        XmlSerializer formatter = new XmlSerializer(typeof(meDailyData));
        // FileMode.Create replaces any earlier file, so each save holds only the latest data.
        FileStream stream = new FileStream(dataPath, FileMode.Create);
        formatter.Serialize(stream, dailyData);
        stream.Close();
    }

    void OnApplicationQuit()
    {
        Save();
    }

    /// <summary>
    /// Saves only when the app pauses, not when it resumes.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            Save();
        }
    }

    void PrintList()
    {
    }

}

[System.Serializable]
public class meDailyData
{
    public bool isNewDataAvalaible;
    public List<meTask> avaliableList;
    public List<meTask> unavaliableList;
    public List<meTask> currentList;
}

[System.Serializable]
public class meTask
{
    public string name;
    public int id;
    /// <summary>
    /// Together with id, this forms the PlayerPrefs key for the task's progress count.
    /// </summary>
    public DailyTaskName taskName;
    public string description;
    public TaskType taskType;
    public int taskQuantity;
    public int cusineNumber;
    public int levelNumber;
    public string taskStatus;

    public ulong chestStartTime;

    public bool isTaskCompleted;
    public bool isTaskClaimed;
    /// <summary>
    /// Set when the task is retired from a slot; GenerateRandom measures the taskToWait cooldown
    /// from it.
    /// </summary>
    public System.DateTime chestNextValidTime;
    public int rewardCoinCount;

}

public class DailyTaskDictionary
{
    public enum DailyTask
    {
        customerServed, dishesServed, drinkServed, earnStar, threeStar, trashItem, burnItem, fastPriya, searveGuranteedTip,
        serveWithCookingBoost,premiumItem, headStartPowerup, doubleTipPowerUp, upgardingItem, levelWithoutTrash, levelWithoutBurn, playSouthern, playCoastal, playIndo_chinese, serveDadi,
        serveAunty, serverFYC, serveRahul, serveSardar, serveAnna, serveMarry, chineseLady, useWarmingStation, useAllTandoorStation, useAllKadhaiStation, useAllTawaStation, useWokStation
    }

    public DailyTask dailyTask;

    public static DailyTaskDictionary dailyTaskDictionary;

    private void Awake()
    {
        dailyTaskDictionary = this;
    }
}
