/*
 * Runs an item-collection quest. Update counts pickups of ItemID reported through
 * Connector.LastTakenItem. When the count equals NowManyItemsToCollect, it marks the quest
 * complete and sets its state in UMQuests. While the quest is active, OnGUI shows the item
 * portrait and a collected/target counter. The counter and flags are static, so all instances
 * share them and each Start resets them.
 */
using System;
using UnityEngine;

[Serializable]
public class QuestFindItem : MonoBehaviour
{
	public int ItemID;

	public Texture2D ItemPortrait;

	private Rect PortraitR;

	private Rect CounterR;

	public int NowManyItemsToCollect;

	[NonSerialized]
	public static int CollectedItems;

	public bool ActiveAtStart;

	public int QestID;

	public int SetQestStateIfComplited;

	private int ItemsAtBeginning;

	[NonSerialized]
	public static bool QestIsActive;

	[NonSerialized]
	public static bool QuestComplited;

	static QuestFindItem()
	{
	}

	public void Start()
	{
		QuestComplited = false;
		CollectedItems = 0;
		if (ActiveAtStart)
		{
			InitQ();
		}
		else
		{
			QestIsActive = false;
		}
		PortraitR = new Rect(Screen.width * 0.8f, Screen.height * 0.2f, Screen.width * 0.07f, Screen.width * 0.07f);
		CounterR = new Rect(Screen.width * 0.9f, Screen.height * 0.2f, Screen.width * 0.07f, Screen.width * 0.07f);
	}

	public void Update()
	{
		// This test runs before the current frame's pickup is counted, so completion is noticed
		// one frame after the last item. A target of 0 completes on the first frame.
		if (QuestComplited == false && NowManyItemsToCollect == QuestFindItem.CollectedItems)
		{
		    QuestComplited = true;
		    Debug.Log("Quest: Quest complited.");
		    UMQuests.SetQuest(QestID, SetQestStateIfComplited);
		}
		// Resetting LastTakenItem to 0 consumes the pickup, so it is counted only once.
		if (Connector.LastTakenItem == ItemID)
		{
		    Connector.LastTakenItem = 0;
		    QuestFindItem.CollectedItems++;
		}
	}

	public void OnGUI()
	{
		if (QestIsActive)
		{
			GUI.DrawTexture(PortraitR, ItemPortrait);
			GUI.Label(CounterR, QuestFindItem.CollectedItems + "/" + NowManyItemsToCollect, UMStats.IMG);
		}
	}

	public void InitQ()
	{
		QuestFindItem.QestIsActive = true;
		ItemsAtBeginning = UMItems.CheckItem(20);
	}

	public static bool QuestCheck()
	{
		return QuestFindItem.QuestComplited;
	}
}
