/*
 * Draws a GUI button that slides in from a screen edge while Stat.MenState meets its visibility
 * rule, and jumps back off screen when the rule fails. Sizes are fractions of the screen. Update
 * rebuilds the rectangle and, every sixth frame, refreshes the label language and the font size.
 * In Button mode a press sets MenState and, if nonzero, Stat.AP1. In Score mode the label follows
 * CoinsHandler.CurScore.
 */
using System;
using UnityEngine;

[Serializable]
public class UniButton : MonoBehaviour
{
	//Basic Stuff
	public float ButtonWidth = 0f;
	public float ButtonHigh = 0f;
	public GUIStyle ButtonStyle;
	Rect ButtonRect = new Rect();
	float XRect = 0f;
	public string ButtonName = string.Empty;
	public string ButtonNameLang_1 = string.Empty;
	
	string ButtionShow = string.Empty;
	
	
	
	//Moving parameters
	
	public float InsertButtonWidth = 0f;
	public float InsertButtonHigh = 0f;
	
	//Behavior settings
	public int AppearIfMenuStatus = 0;
	public int MenuStatusIfPressed = 0;
	public int AdditionalParameter = 0;
	
	public bool DoNotDisappearIfMore = false;
	public bool DoNotDisappearIfLess = false;
	
	public Md Mode;
	
	//Options
	public bool AppiarFromRightEdge = false;
	public bool SmallText = false;
	public bool HighInsteadWidth = false;
	public bool WidthInsteadHigh = false;
	float XRectStart = 0f;
	
	int TimerOPT = 5;
	
	public virtual void Start()
	{
		if (!AppiarFromRightEdge)
		{
			// With default sizing, minus the width puts the button just past the left edge, and 1
			// puts it just past the right edge.
			XRectStart = 0 - ButtonWidth;
		}
		else
		{
			XRectStart = 1;
		}
		XRect = XRectStart;
	}
	
	public virtual void Update()
	{
		if (!HighInsteadWidth && !WidthInsteadHigh)
		{
			ButtonRect = new Rect(Screen.width * (XRect), Screen.height * (InsertButtonHigh), Screen.width * (ButtonWidth), Screen.height * (ButtonHigh));
		}
		// These flags scale width by screen height, or height by screen width, which keeps a fixed
		// aspect ratio.
		if (HighInsteadWidth == true)
		{
			ButtonRect = new Rect(Screen.width * (XRect), Screen.height * (InsertButtonHigh), Screen.height * (ButtonWidth), Screen.height * (ButtonHigh));
		}
		if (WidthInsteadHigh == true)
		{
			ButtonRect = new Rect(Screen.width * (XRect), Screen.height * (InsertButtonHigh), Screen.width * (ButtonWidth), Screen.width * (ButtonHigh));
		}
		// Counts 5 down to 0 and then refreshes, so the label and font change once every six
		// frames.
		if (TimerOPT != 0)
		{
			TimerOPT--;
		}
		else
		{
			TimerOPT = 5;
			if (Stat.Lang == 0)
			{
				ButtionShow = ButtonName;
			}
			if (Stat.Lang == 1)
			{
				ButtionShow = ButtonNameLang_1;
			}
			if (!SmallText)
			{
				ButtonStyle.fontSize = (int)(Screen.height * (ButtonHigh - 0.01f));
			}
			else
			{
				ButtonStyle.fontSize = (int)(Screen.height * (ButtonHigh / 2));
			}
		}
	}
	
	public virtual void OnGUI()
	{
		GUI.depth = 2;
		// The two flags choose the rule: equal state only, at or above it, at or below it, or
		// always shown.
		if (DoNotDisappearIfMore == false && DoNotDisappearIfLess == false)
		{
			if (Stat.MenState == AppearIfMenuStatus)
			{
				HandleButton();
			}
			else
			{
				XRect = XRectStart;
			}
		}
		if (DoNotDisappearIfMore == true && DoNotDisappearIfLess == false)
		{
			if (Stat.MenState >= AppearIfMenuStatus)
			{
				HandleButton();
			}
			else
			{
				XRect = XRectStart;
			}
		}
		if (DoNotDisappearIfLess == true && DoNotDisappearIfMore == false)
		{
			if (Stat.MenState <= AppearIfMenuStatus)
			{
				HandleButton();
			}
			else
			{
				XRect = XRectStart;
			}
		}
		if (DoNotDisappearIfLess == true && DoNotDisappearIfMore == true)
		{
			HandleButton();
		}
	}
	
	public virtual void ShowVal(string lang1, string lang2)
	{
		ButtonName = lang1;
		ButtonNameLang_1 = lang2;
	}
	
	public virtual void ShowVal(int lang1, int lang2)
	{
		ButtonName = "" + lang1;
		ButtonNameLang_1 = "" + lang2;
	}
	
	public virtual void HandleButton()
	{
		// Each call closes a fixedDeltaTime fraction of the gap, and OnGUI can run several times
		// per frame.
		XRect = Mathf.Lerp(XRect, InsertButtonWidth, 1 * Time.fixedDeltaTime);
		if (GUI.Button(ButtonRect, ButtionShow, ButtonStyle))
		{
			if (Mode == Md.Button)
			{
				Stat.MenState = MenuStatusIfPressed;
				if (AdditionalParameter != 0)
				{
					Stat.AP1 = AdditionalParameter;
				}
			}
		}
		if (Mode == Md.Score)
		{
			ButtonName = "" + CoinsHandler.CurScore;
			ButtonNameLang_1 = "" + CoinsHandler.CurScore;
		}
	}
	
}
