/*
 * Tracks a kill-monsters quest by polling. On each check it finds objects tagged Monster whose
 * name matches MonsterName and sends each a MonsterCheck message; the tally they leave in
 * Connector.MonsterKilled becomes the kill count. When the count reaches the target, the quest
 * state is set in UMQuests. With MonsterCountWithoutQuest, the quest starts already complete and
 * only the counter keeps updating. OnGUI shows a portrait and the count while the quest is active.
 */
using System;
using UnityEngine;

[Serializable]
public class QuestKillMonsters : MonoBehaviour
{
	public bool MonsterCountWithoutQuest;

	public string MonsterName = string.Empty;

	private GameObject[] Monsters;

	public Texture2D MonsterPortrait;

	private Rect MonsterPortraitR;

	private Rect MonsterCounterR;

	public int NowManyMonstersToKill;

	[NonSerialized]
	public static int KilledMonsters;

	public bool ActiveAtStart;

	public int QestID;

	public int SetQestStateIfComplited;

	private float MonsterCheck;

	[NonSerialized]
	public static bool QestIsActive;

	[NonSerialized]
	public static bool QuestComplited;


	static QuestKillMonsters()
	{
	}

	public void Start()
	{
		if (MonsterCountWithoutQuest == false)
		{
			QuestComplited = false;
		}
		else
		{
		    QuestComplited = true;
		}
		if (ActiveAtStart)
		{
			QestIsActive = true;
		}
		else
		{
			QestIsActive = false;
		}
		MonsterPortraitR = new Rect(Screen.width * 0.8f, Screen.height * 0.2f, Screen.width * 0.07f, Screen.width * 0.07f);
		MonsterCounterR = new Rect(Screen.width * 0.9f, Screen.height * 0.2f, Screen.width * 0.07f, Screen.width * 0.07f);
	}

	public void Update()
	{
		if (QuestComplited == false)
		{
			// MonsterCheck starts at 0, so the first check runs on the first frame. After that, 2
			// drained at 0.8 per second gives one check every 2.5 seconds.
			if (MonsterCheck > 0)
			{
				MonsterCheck -= 0.8f * Time.deltaTime;
			}
			else
			{
			    CheckMonsters();
			    MonsterCheck = 2;
			}
			// Completes when the count recomputed on each check reaches or passes the target.
			if (NowManyMonstersToKill <= QuestKillMonsters.KilledMonsters)
			{
			    QuestComplited = true;
			    Debug.Log("Quest: Quest complited.");
			    UMQuests.SetQuest(QestID, SetQestStateIfComplited);
			}
		}
		else if (MonsterCountWithoutQuest)
		{
			if (MonsterCheck > 0)
			{
				MonsterCheck -= 0.8f * Time.deltaTime;
			}
			else
			{
			    CheckMonsters();
			    MonsterCheck = 2;
			}
		}
	}

	/// <summary>
	/// Zeroing the tally before and after the messages leaves KilledMonsters with only what matched
	/// monsters added during this pass. Names match either exactly or with the "(Clone)" suffix
	/// that instantiated copies carry.
	/// </summary>
	public void CheckMonsters()
	{
	    Monsters = GameObject.FindGameObjectsWithTag("Monster");
	    if (Monsters == null)
	    {
	        Debug.Log("Quest: There is no creachers tagged as Monster.");
	        return;
	    }
	    Connector.MonsterKilled = 0;
	    for (int index = 0; index < Monsters.Length; index++)
	    {
	    if (Monsters[index].name == MonsterName || 
	        Monsters[index].name == MonsterName + "(Clone)")
	            {
	               Monsters[index].SendMessage("MonsterCheck");
	            }
	    }
	    KilledMonsters = Connector.MonsterKilled;
	    Connector.MonsterKilled = 0;
	}

	public void OnGUI()
	{
	    if (QestIsActive)
	    {
	        GUI.DrawTexture(MonsterPortraitR, MonsterPortrait);
	        if (MonsterCountWithoutQuest == false)
	        {
	            GUI.Label(MonsterCounterR, KilledMonsters + "/" + NowManyMonstersToKill, UMStats.IMG);
	        }
	        else
	        {
	            GUI.Label(MonsterCounterR, KilledMonsters + " ", UMStats.IMG);
	        }
	    }
	}

	/// <summary>
	/// Hides the portrait and counter while this component is disabled.
	/// </summary>
	public void OnDisable()
	{
		QestIsActive = false;
	}

	public static bool QuestCheck()
	{
		return QuestComplited;
	}
}
