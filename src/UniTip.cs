/*
 * Shows a tip button until it is clicked or its timer runs out. It appears when MenState and
 * Stat.AP1 match with ShowIfTipState at 0, or when a nonzero ShowIfTipState matches Stat.TS.
 */
using System;
using UnityEngine;

[Serializable]
public class UniTip : MonoBehaviour
{
	public UnityEngine.GUIStyle TipGUI = null;
	public float TipWidth = 0f;
	public float TipHigh = 0f;
	float UsingHigh = 0f;
	public float InsertTipWidth = 0f;
	public float InsertTipHigh = 0f;
	public int ShowIfMenState = 0;
	public int ShowIfAPState = 0;
	public int ShowIfTipState = 0;
	public string TipText = string.Empty;
	bool TipShown = false;
	float TipTimer = 5f;
	
	UnityEngine.Rect TipRect = new UnityEngine.Rect();
	
	public virtual void Start()
	{
		TipShown = false;
		TipTimer = 3f;
	}
	
	public virtual void Update()
	{
		if (Stat.Portrait == true)
		{
			// Height is scaled by screen width, so narrow portrait screens need four times the
			// height.
			UsingHigh = 4 * TipHigh;
		}
		else
		{
			UsingHigh = TipHigh;
		}
		TipRect = new Rect(Screen.width * (InsertTipWidth), Screen.height * (InsertTipHigh), Screen.width * (TipWidth), Screen.width * (UsingHigh));
		TipGUI.fontSize = (int)(Screen.height * (TipHigh / 2));
	}
	
	public virtual void OnGUI()
	{
		if (!TipShown && TipTimer > 0)
		{
			if (Stat.MenState == ShowIfMenState && ShowIfAPState == Stat.AP1 && ShowIfTipState == 0)
			{
				if (GUI.Button(TipRect, TipText, TipGUI))
				{
					TipShown = true;
				}
				// Start sets the timer to 3, and each call while the tip shows takes off 0.3 ×
				// deltaTime, which is about ten seconds at one call per frame.
				TipTimer -= 0.3f * Time.deltaTime;
			}
			if (ShowIfTipState != 0 && ShowIfTipState == Stat.TS)
			{
				if (GUI.Button(TipRect, TipText, TipGUI))
				{
					TipShown = true;
				}
				TipTimer -= 0.3f * Time.deltaTime;
			}
		}
	}
	
}
