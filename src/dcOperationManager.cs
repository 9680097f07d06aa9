/*
 * Runs the daily challenge cycle. Once a second it redraws the countdown and compares the current
 * time with a time stamp kept in PlayerPrefs. When a reset is due, it retires tasks that are
 * untouched or claimed, draws replacements by rarity and by the player's progress, and refreshes
 * the popup. The task lists live in the static meDailyChallengeController.dailyData, which this
 * class changes in place, and progress counts live in PlayerPrefs under taskName_id keys. Progress
 * arrives through the AssignTask completion event, claiming a task grants its coins, and the stamp
 * is rewritten on quit so the next launch compares against it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class dcOperationManager : MonoBehaviour
{
    public static dcOperationManager instance;

    public double waitTime;

    [Space]
    [Header("------Daily Challenge Timmer-----")]
    public int nextChestOpen;

    [Header("-------Wait Time for Daily Challenge Reset-------")]
    public float taskToWait = 72;

    [Space]
    [Header("------Daily Challenge Cards Rarity Percentage-----")]
    public int PercentForCommon;
    public int PercentForRare;


    DateTime currentDate;
    DateTime oldDate;
    long temp;
    int count;

    [HideInInspector]
    public bool taskClaimed;
    [HideInInspector]
    public bool canShowPop;
    [HideInInspector]
    public string r;

    [HideInInspector]
    public float secondsLeft;

    [HideInInspector]
    public bool taskClaimNotfication;

    [HideInInspector]
    public bool isDcPopUp;
    double minuteRemaining;
    [HideInInspector]
    public int dcPopCheck;

    bool timeToRest;

    long hours;

    /// <summary>
    /// Countdown parts, rewritten every second by GetRemaingTime.
    /// </summary>
    [HideInInspector]
    public int hourCount;
    [HideInInspector]
    public int minuteCount;
    [HideInInspector]
    public int secondCount;
    [HideInInspector]
    public int secondRemain;

    [HideInInspector]
    public int dayCount;

    DateTime newDay;





    /// <summary>
    /// dR1 holds the time of the latest check and dR2 the last stamped time. CheckDailyTask
    /// compares the two and resets dR2 to now whenever a case matches.
    /// </summary>
    DateTime dR1;
    DateTime dR2;

    long rTemp;

    long remaindTimeTemp;

    public bool isGameQuit;

    public void Awake()
    {
        // Other scripts reach this component through the static instance, and the last one to wake
        // replaces any earlier one.
        instance = this;
    }

    private void OnDisable()
    {
        // Unsubscribing here stops the event from calling this handler while the component is
        // inactive.
        AssignTask.onTaskCompleteCheck -= new AssignTask.OnTaskComplete(onTaskCompleteCheck);
    }

    private void OnEnable()
    {
        AssignTask.onTaskCompleteCheck += new AssignTask.OnTaskComplete(onTaskCompleteCheck);
    }


    private void Start()
    {

        int totalRefreshTime = hourCount * 60 * 60 + minuteCount * 60 + secondCount;

        updateDailyChallaneUI();

        // CheckTaskRefresh then runs about once a second. Its first call comes after Start
        // returns, so the stamp handled below is already in place.
        InvokeRepeating(nameof(CheckTaskRefresh), float.Epsilon, 1);

        // On first launch the current time is stamped; on later launches the stamp saved at quit
        // or at the last reset is read into dR2.
        if (!PlayerPrefs.HasKey("StoreDailyChallengeDate"))
        {
            setDR2DateAndTime();
        }
        else
        {
            getDR2DateAndTime();
        }

    }









    /// <summary>
    /// Parses the stored text back into a long and rebuilds the DateTime with FromBinary, which
    /// restores both the ticks and the Kind.
    /// </summary>
    void getDR2DateAndTime()
    {
        rTemp = Convert.ToInt64(PlayerPrefs.GetString("StoreDailyChallengeDate"));
        dR2 = DateTime.FromBinary(rTemp);        
    }

    /// <summary>
    /// Stores now as the text of ToBinary, since PlayerPrefs holds only int, float and string
    /// values. It leaves dR2 unchanged, so callers set dR2 themselves.
    /// </summary>
    void setDR2DateAndTime()
    {
        DateTime oldTime = System.DateTime.Now;
        PlayerPrefs.SetString("StoreDailyChallengeDate", oldTime.ToBinary().ToString());
    }


    /// <summary>
    /// Redraws each current quest slot through the popup. ClaimTask also calls this by name through
    /// Invoke.
    /// </summary>
    void setSprite()
    {
        for (int i = 0; i < meDailyChallengeController.dailyData.currentList.Count; i++)
        {
                UIDailyChallengePopUp.instance.showQuest(i);
        }
    }




    /// <summary>
    /// On a reset it clears the DailyChallengeOnesignalNoti flag and schedules the next local
    /// notification only when the remaining time is positive. It then replaces tasks and redraws
    /// the popup, in that order, so the UI shows the new lists.
    /// </summary>
    private void CheckTaskRefresh()
    {

        if (CheckDailyTask())
        {
            Debug.Log("Local noti DC reset  here >> ");

            PlayerPrefs.SetInt("DailyChallengeOnesignalNoti", 0);

            int time = meNotifications._ref.GetRemainingTimeForDailyChallenge();
            Debug.Log("Local Noti DC :: Total time remaining " + time);

            if (time > 0)
                meNotifications._ref.ScheduleNotification("DailyChallenge", time);


            GenerateRandom();
            //Refresh Task

            updateDailyChallaneUI();
        }
    }

    /// <summary>
    /// Returns true when a reset is due. It first redraws the countdown. Then, only once any
    /// cuisine has reached level 6, it compares now (dR1) with the stamp (dR2) by day, month, year
    /// and hour against nextChestOpen. Every case that matches restamps both PlayerPrefs and dR2 to
    /// now, even the ones that return false, so the next tick compares against this moment. A tick
    /// that matches no case leaves the stamp alone.
    /// </summary>
    public bool CheckDailyTask()
    {
        dR1 = DateTime.Now;
        GetRemaingTime(nextChestOpen, dR1);

        if (isDailyChallengeStart())
        {

            // Covers a different day of the month with month and year not earlier. Example with
            // nextChestOpen 12: a stamp on the 10th at 09:00 and now on the 11th at 13:00 give 13
            // >= 12 and 9 < 12, so the first case resets.
            if (dR1.Day > dR2.Day || dR2.Day > dR1.Day)
            {
                if (dR1.Month >= dR2.Month && dR1.Year >= dR2.Year)
                {
                    if (dR1.Hour >= nextChestOpen && dR2.Hour< nextChestOpen)
                    {
                        setDR2DateAndTime();
                        dR2 = DateTime.Now;
                        return true;
                    }
                    else if (dR1.Hour < nextChestOpen && dR2.Hour < nextChestOpen)
                    {
                        setDR2DateAndTime();
                        dR2 = DateTime.Now;
                        return true;
                    }
                    else if (dR1.Hour<= nextChestOpen && dR2.Hour > nextChestOpen)
                    {
                        // Here the stamp was after the reset hour and now is at or before it.
                        // Example with nextChestOpen 12: a stamp on the 10th at 20:00 and now on
                        // the 11th at 08:00 give a day gap of 1. No reset happens yet, but the
                        // stamp moves to 08:00, and the same-day check fires once the hour passes
                        // 12.
                        if (dR1.Day - dR2.Day>=2)
                        {
                            setDR2DateAndTime();
                            dR2 = DateTime.Now;
                            return true;
                        }
                        else
                        {
                            setDR2DateAndTime();
                            dR2 = DateTime.Now;
                            return false;
                        }
                    }
                    else if (dR1.Hour > nextChestOpen && dR2.Hour > nextChestOpen)
                    {
                        setDR2DateAndTime();
                        dR2 = DateTime.Now;
                        return true;
                    }
                    else if (dR1.Hour == dR2.Hour) {
                        setDR2DateAndTime();
                        dR2 = DateTime.Now;
                        return true;
                    }
                }
            }

            // Catches a month wrap into a new year. A stamp on December 31 and now on January 2
            // fail the month test above (1 < 12) and reset here.
            if (dR2.Day > dR1.Day || dR1.Day > dR2.Day)
            {
                if (dR1.Month < dR2.Month && dR1.Year >= dR2.Year)
                {
                    setDR2DateAndTime();
                    dR2 = DateTime.Now;
                    return true;
                }
                
            }

            // Covers the same day of the month in a later month, such as the 5th of March against
            // the 5th of February.
            if (dR1.Day==dR2.Day && dR1.Month > dR2.Month && dR1.Year >= dR2.Year)
            {
                if (dR1.Hour >= nextChestOpen)
                {
                    setDR2DateAndTime();
                    dR2 = DateTime.Now;
                    return true;
                }
                else if (dR1.Hour < nextChestOpen && dR2.Hour < nextChestOpen)
                {
                    setDR2DateAndTime();
                    dR2 = DateTime.Now;
                    return true;
                }
                else if (dR1.Hour < nextChestOpen && dR2.Hour > nextChestOpen)
                {
                    setDR2DateAndTime();
                    dR2 = DateTime.Now;
                    return true;
                }
            }
            else if (dR1.Day==dR2.Day && dR1.Month == dR2.Month && dR1.Year >= dR2.Year)
            {

                #region new

                // Both lists being empty means no tasks have been dealt yet, so the first set is
                // dealt at once whatever the hour.
                if (meDailyChallengeController.dailyData.unavaliableList.Count == 0 &&
                    meDailyChallengeController.dailyData.currentList.Count == 0)
                {
                    setDR2DateAndTime();
                    dR2 = DateTime.Now;
                    return true;
                }

                // Now is within the reset hour. Only the tick at minute 59, second 59, when the
                // countdown shows 00:00:00, resets; earlier ticks in that hour restamp and return
                // false.
                if (nextChestOpen - dR1.Hour == 0)
                {
                    if (59 - dR1.Minute == 0)
                    {
                        if (59 - dR1.Second == 0)
                        {
                            setDR2DateAndTime();
                            dR2 = DateTime.Now;
                            return true;
                        }
                        else
                        {
                            setDR2DateAndTime();
                            dR2 = DateTime.Now;
                            return false;
                        }

                    }
                    else
                    {
                        setDR2DateAndTime();
                        dR2 = DateTime.Now;
                        return false;

                    }

                }
                else if (nextChestOpen - dR1.Hour < 0 && nextChestOpen - dR2.Hour > 0)
                {

                    setDR2DateAndTime();
                    dR2 = DateTime.Now;
                    return true;

                }
                else if (dR1.Hour >= nextChestOpen && (dR2.Hour < nextChestOpen || (dR2.Hour == nextChestOpen && (dR2.Minute < 59 || dR2.Second < 59))))
                {
                    setDR2DateAndTime();
                    dR2 = DateTime.Now;
                    return true;
                }

                #endregion

            }

        }

        return false;

    }
    /// <summary>
    /// Returns true when the reset hour has passed and minuteRemaining and secondRemain are both
    /// zero. Otherwise it returns true only when the first cuisine's max completed level is at
    /// least 6.
    /// </summary>
    bool CheckRemaingTime(int dailyHourTime, DateTime currentDateTime)
    {


        if (dailyHourTime - currentDateTime.Hour < 0 && minuteRemaining == 0 && secondRemain == 0)
        {
            Debug.Log("Daily reward if times reached");
            return true;
        }
        else
        {
            Debug.Log("Daily reward else times reached");
            if (meGameController.playerDaya.cuisine1MaxCompletedLevel >= 6)
            {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Counts down to minute 59, second 59 of the reset hour, wrapping to the next day once that
    /// hour has passed. Example with dailyHourTime 12: at 09:15:30 it gives 3:44:29. At 14:20:10 it
    /// gives 24 - 2 = 22 hours, 39 minutes and 49 seconds, which lands on 12:59:59 the next day.
    /// </summary>
    void GetRemaingTime(int dailyHourTime, DateTime currentDateTime)
    {
        if (dailyHourTime >= currentDateTime.Hour)
        {
            hourCount = dailyHourTime - currentDateTime.Hour;
            minuteCount = 59 - currentDateTime.Minute;
            secondCount = 59 - currentDateTime.Second;
        }
        else
        {
            hourCount = 24 + (dailyHourTime - currentDateTime.Hour);
            minuteCount = 59 - currentDateTime.Minute;
            secondCount = 59 - currentDateTime.Second;
        }
        updateTimmer(hourCount, minuteCount, secondCount);
    }
    /// <summary>
    /// The secondRemain parameter shadows the field of the same name, so the field is not changed
    /// here. D2 pads each part to two digits, as in 03:44:29.
    /// </summary>
    void updateTimmer(int hourRemain, int minuteRemain, int secondRemain)
    {
        String remainTime = null;
        remainTime += hourCount + ":" + minuteCount + ":" + secondRemain;
        UIDailyChallengePopUp.instance.chestTimmer.text = String.Format("{0:D2}:{1:D2}:{2:D2}", hourRemain, minuteRemain, secondRemain); ;
    }

    /// <summary>
    /// Deals tasks. With both the current and unavailable lists empty, it fills three slots.
    /// Otherwise it returns retired tasks whose wait has passed to the available pool, then
    /// replaces each slot whose task is untouched or completed and claimed. A completed but
    /// unclaimed task stays, so its reward can still be claimed.
    /// </summary>
    public void GenerateRandom()
    {
        if( meDailyChallengeController.dailyData.unavaliableList.Count==0 &&
                     meDailyChallengeController.dailyData.currentList.Count==0)
        {
            // FIRST TIME. 
            Debug.Log("Daily Challenge Generate task for First time");
            count = 3;
            for (int i = 0; i < count; i++)
            {
                GenerateRandomTaskAndDoOperations(i);
                UIDailyChallengePopUp.instance.showQuest(i);
            }
            PrintMessage();

        }
        else
        {
            Debug.Log("Daily Challenge Generate task for Next time");

            // Matches are gathered first and moved afterward, because removing from
            // unavaliableList while indexing through it would skip entries.
            List<meTask> tasksToMove = new List<meTask>();
            for (int i = 0; i < meDailyChallengeController.dailyData.unavaliableList.Count; i++)
            {
                if ((DateTime.Now - meDailyChallengeController.dailyData.unavaliableList[i].chestNextValidTime).TotalSeconds >= taskToWait)
                {
                    tasksToMove.Add(meDailyChallengeController.dailyData.unavaliableList[i]);
                }
            }
            for (int i = 0; i < tasksToMove.Count; i++)
            {
                meDailyChallengeController.dailyData.unavaliableList.Remove(tasksToMove[i]);
                meDailyChallengeController.dailyData.avaliableList.Add(tasksToMove[i]);
            }
            tasksToMove.Clear();


            for (int i = 0; i < meDailyChallengeController.dailyData.currentList.Count; i++)
            {
                if (CanReplaceTask(meDailyChallengeController.dailyData.currentList[i]))
                {

                    // This stamp starts the taskToWait cooldown that is checked above on later
                    // resets. The task is parked in the unavailable list before the new draw, so
                    // it cannot be drawn straight back.
                    meDailyChallengeController.dailyData.currentList[i].chestNextValidTime = DateTime.Now;
                    //move to unavaliablelist 
                    meDailyChallengeController.dailyData.unavaliableList.Add(meDailyChallengeController.dailyData.currentList[i]);
                    //then generate new one

                    GenerateRandomTaskAndDoOperations(i);

                }
                UIDailyChallengePopUp.instance.showQuest(i);
            }
            PrintMessage();

        }
        UIRoot.root.dailyChallange.EnablenotificationIcon();

    }
    /// <summary>
    /// Draws a task, clears its progress and flags, takes it out of the available pool and puts it
    /// in the slot. It appends when the slot index is past the end, as in the first fill of slots 0
    /// to 2. When nothing can be drawn, the slot is left as it was.
    /// </summary>
    void GenerateRandomTaskAndDoOperations(int slotIndex)
    {
        meTask taskToAssign = GetValidTask();

        if (taskToAssign == null) { return; }

        ResetTask(taskToAssign);


        meDailyChallengeController.dailyData.avaliableList.Remove(taskToAssign);
        if (meDailyChallengeController.dailyData.currentList == null)
        {
            meDailyChallengeController.dailyData.currentList = new List<meTask>();
        }
        if (slotIndex < meDailyChallengeController.dailyData.currentList.Count)
        {
            meDailyChallengeController.dailyData.currentList[slotIndex] = taskToAssign;
        }
        else
        {
            meDailyChallengeController.dailyData.currentList.Add(taskToAssign);
        }

    }

    void PrintMessage()
    {
        Debug.Log("Avaliable Task" + meDailyChallengeController.dailyData.avaliableList.Count + " Unavaliable Task " + meDailyChallengeController.dailyData.unavaliableList.Count + "Current Task" + meDailyChallengeController.dailyData.currentList.Count);
    }
    /// <summary>
    /// Handles the AssignTask completion event, but only once the first cuisine's max completed
    /// level is 6 or more. Progress accumulates in PlayerPrefs; for example, taskQuantity 20, a
    /// stored 15 and a quantity of 6 give 21 and a fill of 21/20, so the slot is marked completed
    /// and isDcPopUp is set. The UI is redrawn whether or not progress was counted.
    /// </summary>
    public void onTaskCompleteCheck(meTask task, int index, int quantity)
    {

        if (meGameController.playerDaya.cuisine1MaxCompletedLevel >= 6)
        {
            Debug.Log("Daily Challenge :: onTaskCompleteCheck ");

            if (!PlayerPrefs.HasKey(task.taskName + "_" + task.id))
            {
                PlayerPrefs.SetInt(task.taskName + "_" + task.id, 0);
            }
            int tempQuantity = PlayerPrefs.GetInt(task.taskName + "_" + task.id);
            tempQuantity += quantity;
            PlayerPrefs.SetInt(task.taskName + "_" + task.id, tempQuantity);
            UIDailyChallengePopUp.instance.taskFillImage[index].fillAmount = (float)tempQuantity / (float)task.taskQuantity;
            if (tempQuantity >= task.taskQuantity)
            {

                meDailyChallengeController.dailyData.currentList[index].isTaskCompleted = true;

                isDcPopUp = true;
            }
        }
        updateDailyChallaneUI();
    }

    /// <summary>
    /// Shows the claim button instead of the progress bar for slots that are completed but
    /// unclaimed, and the reverse for slots that are claimed but not completed.
    /// taskClaimNotfication is set slot by slot in order, so a later incomplete slot clears a true
    /// value set by an earlier one. The status text reads progress from PlayerPrefs, which gives 0
    /// for a missing key, as in 0/20.
    /// </summary>
    public void updateDailyChallaneUI()
    {
        for (int i = 0; i < meDailyChallengeController.dailyData.currentList.Count; i++)
        {
            if (meDailyChallengeController.dailyData.currentList[i].isTaskCompleted && !meDailyChallengeController.dailyData.currentList[i].isTaskClaimed)
            {
                UIDailyChallengePopUp.instance.taskBar[i].SetActive(false);
                UIDailyChallengePopUp.instance.claimPress[i].SetActive(true);
                taskClaimNotfication = true;
            }
            else if (!meDailyChallengeController.dailyData.currentList[i].isTaskCompleted && meDailyChallengeController.dailyData.currentList[i].isTaskClaimed)
            {
                UIDailyChallengePopUp.instance.claimPress[i].SetActive(false);
                UIDailyChallengePopUp.instance.taskBar[i].SetActive(true);
            }
            else if (!meDailyChallengeController.dailyData.currentList[i].isTaskCompleted)
            {
                taskClaimNotfication = false;
            }
        }
        for (int i = 0; i < meDailyChallengeController.dailyData.currentList.Count; i++)
        {
            if (secondsLeft > 0 && meDailyChallengeController.dailyData.currentList[i].isTaskClaimed)
            {
                UIDailyChallengePopUp.instance.chestSlot[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("Task/hold");
            }
            UIDailyChallengePopUp.instance.taskCompleteStatus[i].text = (PlayerPrefs.GetInt(meDailyChallengeController.dailyData.currentList[i].taskName + "_" + meDailyChallengeController.dailyData.currentList[i].id) + "/" + meDailyChallengeController.dailyData.currentList[i].taskQuantity).ToString();
        }

        setSprite();
    }

    /// <summary>
    /// Deleting the progress key makes the next count start from zero.
    /// </summary>
    public void ResetTask(meTask task)
    {
        task.isTaskClaimed = false;
        task.isTaskCompleted = false;
        taskClaimed = false;
        PlayerPrefs.DeleteKey(task.taskName + "_" + task.id);
    }

    /// <summary>
    /// Returns true for an untouched task and for one that is completed and claimed, and calls
    /// showBar in both cases. It returns false for a completed but unclaimed task, so its reward is
    /// not lost, and for a task that is claimed but not completed.
    /// </summary>
    public bool CanReplaceTask(meTask task)
    {

        if (!task.isTaskCompleted && !task.isTaskClaimed)
        {
            UIDailyChallengePopUp.instance.showBar();
            return true;
        }
        else if (task.isTaskCompleted && task.isTaskClaimed)
        {
            canShowPop = true;
            UIDailyChallengePopUp.instance.showBar();
            return true;
        }
        return false;
    }


    /// <summary>
    /// Rolls 0 to 99. Example with PercentForCommon 60 and PercentForRare 90: 1 to 60 gives Common,
    /// 61 to 90 gives Rare, and 0 plus 91 to 99 give Epic, for 60, 30 and 10 percent.
    /// </summary>
    private TaskType GetRandomType()
    {
        int randomValue = UnityEngine.Random.Range(0, 100);
        if (randomValue > 0 && randomValue <= PercentForCommon)
        {
            return TaskType.Common;
        }
        else if (randomValue > PercentForCommon && randomValue <= PercentForRare)
        {
            return TaskType.Rare;
        }
        else
        {
            return TaskType.Epic;
        }
    }

    /// <summary>
    /// Keeps available tasks of the chosen type that come from an earlier cuisine than the current
    /// one, or from the current cuisine at a level no higher than the highest played. It then picks
    /// one of them uniformly.
    /// </summary>
    private meTask GetValidTask()
    {
        TaskType type = GetRandomType();
        List<meTask> validTaskList;
        // Tries Common, then Rare, then Epic in a cycle until one type yields an eligible task. If
        // none of the three types yields one, no task is returned.
        int typesTried = 0;
        while (true)
        {
            validTaskList = meDailyChallengeController.dailyData.avaliableList.FindAll(x => x.taskType == type);

            List<meTask> previousCusineTask = validTaskList.FindAll(x => x.cusineNumber < (int)meGameController.CurrentCusine).ToList();

            List<meTask> currentCusineTask = validTaskList.FindAll(x => x.cusineNumber == (int)meGameController.CurrentCusine && x.levelNumber <= meGameController.controller.iMaxLevelPlayed()).ToList();

            validTaskList.Clear();

            if (previousCusineTask != null && previousCusineTask.Count > 0)
            {
                validTaskList.AddRange(previousCusineTask);
            }

            if (currentCusineTask != null && currentCusineTask.Count > 0)
            {
                validTaskList.AddRange(currentCusineTask);
            }

            if (validTaskList.Count == 0)
            {
                if (++typesTried >= 3) { return null; }
                type = GetValidList(type);
            }
            else
                break;
        }

        int randomValue = UnityEngine.Random.Range(0, validTaskList.Count);
        if (randomValue >= validTaskList.Count) { return null; }
        meTask task = validTaskList[randomValue];
        validTaskList.Clear();

        return task;
    }



    /// <summary>
    /// Returns the next type in the Common, Rare, Epic cycle used by GetValidTask; any other type
    /// gives None.
    /// </summary>
    public TaskType GetValidList(TaskType type)
    {
        if (type == TaskType.Common)
        {
            return TaskType.Rare;
        }
        else if (type == TaskType.Rare)
        {
            return TaskType.Epic;
        }
        else if (type == TaskType.Epic)
        {
            return TaskType.Common;
        }

        return TaskType.None;
    }

    /// <summary>
    /// Only a completed task can be claimed. Claiming marks it claimed, zeroes its progress count,
    /// plays the reward sound and adds its coins to the currency and to the daily challenge coin
    /// tally. It also shows the slot's coin particles and redraws the quests half a second later.
    /// </summary>
    public void ClaimTask(int sloatIndex)
    {
        if (meDailyChallengeController.dailyData.currentList[sloatIndex].isTaskCompleted)
        {
            meDailyChallengeController.dailyData.currentList[sloatIndex].isTaskClaimed = true;
            PlayerPrefs.SetInt(meDailyChallengeController.dailyData.currentList[sloatIndex].taskName + "_" + meDailyChallengeController.dailyData.currentList[sloatIndex].id, 0);
            UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiRewardShow, false);
            meGameController.UpdateCurrencyAndUI(meDailyChallengeController.dailyData.currentList[sloatIndex].rewardCoinCount, 0, 0, 0);
            UIDailyChallengePopUp.instance.coinParticle[sloatIndex].SetActive(true);
            meGameController.playerDaya.coinsEarnedFromDailyChallange += meDailyChallengeController.dailyData.currentList[sloatIndex].rewardCoinCount;
            Invoke("setSprite", 0.5f);

        }
    }

    /// <summary>
    /// Returns true if any current slot is completed, whether or not it has been claimed.
    /// </summary>
    public bool isTaskComplete()
    {
        for (int i = 0; i < meDailyChallengeController.dailyData.currentList.Count; i++)
        {
            if (meDailyChallengeController.dailyData.currentList[i].isTaskCompleted)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// The challenge starts once any of the four cuisines has a max completed level of 6 or more.
    /// </summary>
    public bool isDailyChallengeStart()
    {
        if (meGameController.playerDaya.cuisine1MaxCompletedLevel >= 6 ||
            meGameController.playerDaya.cuisine2MaxCompletedLevel >= 6 ||
            meGameController.playerDaya.cuisine3MaxCompletedLevel >= 6 ||
            meGameController.playerDaya.cuisine4MaxCompletedLevel >= 6)
        {
            return true;
        }
        return false;
    }

    private void OnApplicationQuit()
    {
        // Stamping the quit time makes the first check on the next launch compare against it.
        setDR2DateAndTime();
    }


    /// <summary>
    /// Sends one status per current slot, using the task's name field. The status is Claimed when
    /// the task is claimed, Completed_NotClaimed when it is completed but not claimed, and
    /// NotCompleted when it is neither.
    /// </summary>
    public void SendTaskAnalytics()
    {
        for(int i = 0; i <meDailyChallengeController.dailyData.currentList.Count; i++)
        {
            meTask dailyTask = meDailyChallengeController.dailyData.currentList[i];

            int reqQuantity = -1;

            if (PlayerPrefs.HasKey(dailyTask.taskName + "_" + dailyTask.id))
            {
                reqQuantity = PlayerPrefs.GetInt(dailyTask.taskName + "_" + dailyTask.id,-1);
             
            }
            string status = "NotCompleted";
            if (dailyTask.isTaskClaimed)
                status = "Claimed";

            if (dailyTask.isTaskCompleted && !dailyTask.isTaskClaimed)
                status = "Completed_NotClaimed";

            if (!dailyTask.isTaskCompleted && !dailyTask.isTaskClaimed)
                status = "NotCompleted";

            meAnalyticsManager.Instance.setDailyTaskData(status,dailyTask.name);


        }

    }

}
