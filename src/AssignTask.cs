/*
 * Turns game events into daily-challenge progress: CustomerServed maps a customer id to a task
 * kind, and checkDailyTask raises onTaskCompleteCheck for each unfinished entry of the current
 * daily list with that kind, passing the entry, its index and the quantity. Awake stores the
 * component in instance, so callers reach it through that static field.
 */
using UnityEngine;

public class AssignTask: MonoBehaviour
{

	public static AssignTask instance;

	void Awake ()
	{
		instance = this;
	}

	public static event OnTaskComplete onTaskCompleteCheck;

	public delegate void OnTaskComplete (meTask taskName, int slotIndex, int quantity);

    public void checkDailyTask(DailyTaskName taskName,int quantity = 1)
    {
        if (dcOperationManager.instance.isDailyChallengeStart())
        {
            for (int i = 0; i < meDailyChallengeController.dailyData.currentList.Count; i++)
            {
                // Every matching unfinished entry gets its own call, so two entries with the same
                // task name both receive the quantity, each with its own index.
                if (taskName == meDailyChallengeController.dailyData.currentList[i].taskName && !meDailyChallengeController.dailyData.currentList[i].isTaskCompleted)
                {
                    onTaskCompleteCheck(meDailyChallengeController.dailyData.currentList[i],i,quantity);
                }
            }
        }
    }

    public void CustomerServed(int id)
    {
        DailyTaskName quest=DailyTaskName.notask;
        if (id== 0)
        {
            quest = DailyTaskName.serveDadi;
        }
        else if(id==1)
        {
            quest = DailyTaskName.serverFYC;
        }
        else if (id == 2)
        {
            quest = DailyTaskName.serveAunty;
        }
        else if (id == 3)
        {
            quest = DailyTaskName.serveRahul;
        }
        else if (id == 4)
        {
            quest = DailyTaskName.serveSardar;
        }
        else if (id == 5)
        {
            quest = DailyTaskName.serveAnna;
        }
        else if (id == 6)
        {
            quest = DailyTaskName.serveMarry;
        }
        // Ids outside 0 to 6 leave quest at notask and count nothing; a known id, say 3, advances
        // serveRahul and then the general customerServed task by one each.
        if(quest!= DailyTaskName.notask)
        {
            checkDailyTask(quest, 1);
            checkDailyTask(DailyTaskName.customerServed, 1);
        }

    }
}
