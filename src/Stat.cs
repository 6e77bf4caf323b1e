/*
 * Holds shared static UI state that the other scripts read. Awake resets MenState to 0. Update
 * counts down BackTimer, tracks portrait orientation and handles Escape.
 */
using System;
using UnityEngine;

/*
	0 : Menu 		
	-1 : Game 
*/
[Serializable]
public class Stat : MonoBehaviour
{
	[NonSerialized]
	public static int MenState = 0;
	[NonSerialized]
	public static int BackTimer = 0;
	[NonSerialized]
	public static int AP1 = 0;
	[NonSerialized]
	public static int TS = 0;
	[NonSerialized]
	public static bool Portrait = false;
	[NonSerialized]
	public static int Lang = 0;
	
	public bool BackAndExit = false;
	
	public GUIStyle DontFill;
	
	[NonSerialized]
	public static GUIStyle EmptyGUI;
	
	public virtual void Awake()
	{
		MenState = 0;
		EmptyGUI = DontFill;
	}
	
	public virtual void Start()
	{
		// The button-chosen language is loaded only when none was picked through the language
		// screen.
		if (PlayerPrefs.GetInt("LangChosenSet") == 0)
		{
			Lang = PlayerPrefs.GetInt("LangButtons");
		}
		if (Time.timeScale == 0)
		{
			Time.timeScale = 1;
		}
	}
	
	public virtual void Update()
	{
		if (BackTimer > 0)
		{
			BackTimer -= 1;
		}
		if (Screen.height > Screen.width)
		{
			Portrait = true;
		}
		else
		{
			Portrait = false;
		}
		if (BackAndExit == true && Input.GetKey(KeyCode.Escape) == true && BackTimer == 0)
		{
			// Escape held down is seen every frame, so a ten-frame pause stops one press from
			// quitting right after it returns to the menu. Only the game state -1 and positive
			// states go back to 0.
			BackTimer = 10;
			if (MenState == 0)
			{
				Application.Quit();
			}
			if (MenState > 0 || MenState == -1)
			{
				MenState = 0;
			}
		}
	}
	
	public virtual void SetLang(int Lan)
	{
		PlayerPrefs.SetInt("LangButtons", Lan);
	}
	
}
