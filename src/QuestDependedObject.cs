/*
 * Shows or hides this object's first child according to the state of one quest read from UMQuests.
 * Start hides the child first. The check then runs once at start if AppearOnReload is set, or
 * every frame from Update if it is not.
 */
using System;
using UnityEngine;

[Serializable]
public class QuestDependedObject : MonoBehaviour
{
	public int IdOfQuest;

	public int QuestState;

	public bool AndAfter;

	private GameObject ThisObj;

	private GameObject ThisObjCh;

	private Transform ThisObjChT;

	public bool AppearOnReload;

	public void Start() 
    {
        ThisObj = gameObject;
        ThisObjChT = ThisObj.transform.GetChild(0).transform;
        ThisObjCh = ThisObjChT.gameObject;
        ThisObjCh.SetActive(false);
		if (AppearOnReload)
		{
		   CheckQuestObject();
		}
	}

	public void Update()
	{
	    if (AppearOnReload == false)
	    {
	        CheckQuestObject();
	    }
	}

	public void CheckQuestObject()
	{
	    // In exact mode the child is only ever switched on, so it stays visible once shown. With
	    // AndAfter, any state at or above QuestState shows it and any lower state hides it again.
	    if (AndAfter == false)
	    {
	        if (UMQuests.CheckQuest(IdOfQuest) == QuestState)
	        {
	            ThisObjCh.SetActive(true);
	        }
	    }
	    else
	    {    
	        if (UMQuests.CheckQuest(IdOfQuest) == QuestState ||  
	            UMQuests.CheckQuest(IdOfQuest) > QuestState)
	        {   
	            ThisObjCh.SetActive(true);
	        }
	        else
	        {    
	            ThisObjCh.SetActive(false);
	        }
	    }
	}
}
