/*
 * Restores the saved language at startup and sets MenState to -9999 when none is saved. Update
 * turns state -9998 or -9997 into a language, saves it and returns to menu state 0.
 */
using System;
using UnityEngine;

[Serializable]
public class ChoiseLang : MonoBehaviour
{
	int LangChosenSet = 0;
	
	public virtual void Start()
	{
		LangChosenSet = PlayerPrefs.GetInt("LangChosenSet");
		if (LangChosenSet == 0)
		{
			Stat.MenState = -9999;
		}
		if (LangChosenSet == 1)
		{
			Stat.Lang = 1;
		}
		if (LangChosenSet == 2)
		{
			Stat.Lang = 0;
		}
	}
	
	public virtual void Update()
	{
		if (Stat.MenState == -9998)
		{
			Stat.MenState = 0;
			Stat.Lang = 1;
			PlayerPrefs.SetInt("LangChosenSet", 1);
		}
		if (Stat.MenState == -9997)
		{
			Stat.MenState = 0;
			Stat.Lang = 0;
			PlayerPrefs.SetInt("LangChosenSet", 2);
		}
	}
	
}
