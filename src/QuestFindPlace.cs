/*
 * Completes a reach-a-place quest. Each frame it measures the distance from this object to the
 * object tagged Player. Once that distance is under 5 units, it sets the quest state in UMQuests
 * and raises the shared static QuestComplited flag.
 */
using System;
using UnityEngine;

[Serializable]
public class QuestFindPlace : MonoBehaviour
{
	public int IDOfQuest;

	public int SetQuestValue;

	private GameObject ThisOb;

	private Transform ThisObT;

	private GameObject PlayerOb;

	private Transform PlayerTr;

	private float RangeTO;

	private bool PlaceReached;

	[NonSerialized]
	public static bool QuestComplited;

	static QuestFindPlace()
	{
	}

	/// <summary>
	/// Resetting in Awake clears the flag before any instance's Update can raise it.
	/// </summary>
	public void Awake()
	{
		QuestComplited = false;
	}

	public void Start()
	{
		ThisOb = gameObject;
		ThisObT = ThisOb.transform;
		PlayerOb = GameObject.FindWithTag("Player");
		PlayerTr = PlayerOb.transform;
	}

	public void Update()
	{
		// Each place checks until it is reached itself; QuestComplited tells that any one was.
		if (PlaceReached == false)
		{
			RangeTO = Vector3.Distance(ThisObT.position, PlayerTr.position);
			if (RangeTO < 5)
			{
			    UMQuests.SetQuest(IDOfQuest, SetQuestValue);
			    PlaceReached = true;
			    QuestComplited = true;
			    Debug.Log("Quest: Quest complited.");
			}
		}
	}

	public static bool QuestCheck()
	{
		return QuestComplited;
	}
}
