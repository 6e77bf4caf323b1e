/*
 * Runs the title menu as a state machine on the static MenStat, drawn with immediate-mode GUI
 * buttons in OnGUI. The states are a first-run language choice, the main list, an options page and
 * a store page. Awake and Start restore BuyedEposodes, NoAdsStatus, Sens, the top score, the
 * language and the save slot from PlayerPrefs, where they are stored as floats and cast back to
 * int. Start also lays out the main buttons once, stacking them down the right side so that the
 * optional Load and Store buttons push the rest lower. Leaving options or the store saves Sens and
 * the language, and the PressDelay countdown keeps that same Escape press from quitting the game.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MainMen : MonoBehaviour
{
	public bool OnlyLevelChoice;

	[NonSerialized]
	public static int BuyedEposodes;

	[NonSerialized]
	public static int NoAdsStatus;

	public bool UsingStore = true;

	public bool UseCustomNewGame;

	public bool UseCustomSaveLoad;

	public bool ShowTopScore;

	public bool UseSensetiveOpt = true;

	/// <summary>
	/// Frames during which Exit or Escape on the main list cannot quit; Back sets it to 10, and
	/// Update counts it down.
	/// </summary>
	private int PressDelay;

	/// <summary>
	/// Saved language: 0 means none has been chosen yet, 1 is English (UMStats.Lang 0) and 2 is
	/// Russian (Lang 1).
	/// </summary>
	private int LangPicked;

	/// <summary>
	/// Menu state: 0 is the language choice, 1 the main list, 2 options and 11 the store, while 100
	/// is set once a game starts or loads. OnlyLevelChoice starts it at 70 instead.
	/// </summary>
	[NonSerialized]
	public static int MenStat;

	[NonSerialized]
	public static int ItemInList;

	/// <summary>
	/// 1 makes the Load button active; 0 draws it in the label style with no action.
	/// </summary>
	private int SaveSlot;

	private GUIStyle MenGUI;

	public GUIStyle LargeMen;

	[NonSerialized]
	public static Rect LoadR;

	private Rect OptionsR;

	private Rect ExitR;

	private Rect StoreR;

	private Rect TitleR;

	private Rect MedMenR;

	private Rect MedMen_1R;

	private Rect LeftMen_Up;

	private Rect RightMen_Up;

	private Rect LeftMen_Mid;

	private Rect RightMen_Mid;

	private Rect LeftArr;

	private Rect RightArr;

	private Rect StarR;

	private Rect LevelChoise;

	private float LevelChoiseX;

	private float LevelChoiseY;

	private string NG = string.Empty;

	[NonSerialized]
	public static Rect[] RectContainer = new Rect[2];

	[NonSerialized]
	public static float MenHight;

	public virtual void Awake()
	{
		BuyedEposodes = (int)PlayerPrefs.GetFloat("BuyedEposodes");
		NoAdsStatus = (int)PlayerPrefs.GetFloat("NoAdsStatus");
		UMStats.Sens = (int)PlayerPrefs.GetFloat("Sens");
		UMHar.TopScore = (int)PlayerPrefs.GetFloat("TopScore");
	}

	public virtual void Start()
	{
		// Title text scales with screen height; 20% of a 600-pixel screen gives a 120-point font.
		LargeMen.fontSize = (int)(Screen.height * 0.2f);
		MenGUI = UMStats.AMG;
		MenHight = 0.25f;
		// MenHight is the next free row as a fraction of screen height, stepped by 0.15 per
		// button. With USL and UsingStore both on, the rows fall at 0.25, 0.40, 0.55, 0.70 and
		// 0.85; with both off, Options moves up to 0.40 and Exit to 0.55.
		RectContainer[1] = new Rect(Screen.width * 0.65f, Screen.height * MenHight, Screen.width * 0.3f, Screen.height * 0.1f);
		MenHight += 0.15f;
		RectContainer[0] = new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.3f, Screen.height * 0.1f);
		if (UMStats.USL)
		{
			LoadR = new Rect(Screen.width * 0.65f, Screen.height * MenHight, Screen.width * 0.3f, Screen.height * 0.1f);
			MenHight += 0.15f;
		}
		if (UsingStore)
		{
			StoreR = new Rect(Screen.width * 0.65f, Screen.height * MenHight, Screen.width * 0.3f, Screen.height * 0.1f);
			MenHight += 0.15f;
		}
		OptionsR = new Rect(Screen.width * 0.65f, Screen.height * MenHight, Screen.width * 0.3f, Screen.height * 0.1f);
		MenHight += 0.15f;
		ExitR = new Rect(Screen.width * 0.65f, Screen.height * MenHight, Screen.width * 0.3f, Screen.height * 0.1f);
		MenHight += 0.15f;
		MedMenR = new Rect(Screen.width * 0.3f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.1f);
		MedMen_1R = new Rect(Screen.width * 0.3f, Screen.height * 0.55f, Screen.width * 0.3f, Screen.height * 0.1f);
		LeftMen_Up = new Rect(Screen.width * 0.05f, Screen.height * 0.25f, Screen.width * 0.3f, Screen.height * 0.1f);
		LeftMen_Mid = new Rect(Screen.width * 0.05f, Screen.height * 0.35f, Screen.width * 0.3f, Screen.height * 0.1f);
		RightMen_Up = new Rect(Screen.width * 0.4f, Screen.height * 0.25f, Screen.width * 0.3f, Screen.height * 0.1f);
		RightMen_Mid = new Rect(Screen.width * 0.4f, Screen.height * 0.35f, Screen.width * 0.3f, Screen.height * 0.1f);
		LeftArr = new Rect(0f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.2f);
		RightArr = new Rect(Screen.width * 0.8f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.2f);
		TitleR = new Rect(Screen.width * 0.2f, Screen.height * 0.01f, Screen.width * 0.6f, Screen.height * 0.2f);
		LangPicked = (int)PlayerPrefs.GetFloat("LangPicked");
		SaveSlot = (int)PlayerPrefs.GetFloat("SaveSlot");
		if (OnlyLevelChoice)
			MenStat = 70;
		else
			MenStat = 0;
	}

	public virtual void Update()
	{
		if (PressDelay != 0)
			PressDelay--;
	}

	public virtual void OnGUI()
	{
		// Here and below, a GUI.Button with an empty body serves as a text box, and its click
		// result is ignored.
		if (ShowTopScore == true && GUI.Button(RectContainer[0], UMLang.Score + ":" + UMHar.TopScore, UMStats.IMG))
		{
		}
		if (MenStat == 0)
		{
			// Once a language is picked it is saved, so later runs take the else branch and go
			// straight to the main list.
			if (LangPicked == 0)
			{
				if (GUI.Button(TitleR, UMLang.LangTe, LargeMen))
				{
				}
				if (GUI.Button(MedMenR, UMLang.English, MenGUI))
				{
					MenStat = 1;
					UMStats.Lang = 0;
					PlayerPrefs.SetFloat("LangPicked", 1f);
				}
				if (GUI.Button(MedMen_1R, UMLang.Russian, MenGUI))
				{
					MenStat = 1;
					UMStats.Lang = 1;
					PlayerPrefs.SetFloat("LangPicked", 2f);
				}
			}
			else
			{
				if (LangPicked == 1)
					UMStats.Lang = 0;
				if (LangPicked == 2)
					UMStats.Lang = 1;
				MenStat = 1;
			}
		}
		if (MenStat == 1)
		{
			if (UMStats.USL)
				NG = UMLang.NewGame;
			else
				NG = UMLang.StartGame;
			// With UseCustomNewGame set, the button still draws but does nothing. MenStat 100
			// matches no branch here, so the menu stops drawing its buttons.
			if (GUI.Button(RectContainer[1], NG, MenGUI) && !UseCustomNewGame)
			{
				MenStat = 100;
				Application.LoadLevel(UMStats.MSN);
				UMStats.ResetItems = true;
				UMHar.ResetHars();
				UMHar.GenLvlSeed();
				UMQuests.NewGame();
			}
			if (UMStats.USL)
			{
				if (SaveSlot == 0 && GUI.Button(LoadR, UMLang.LoadGame, UMStats.IMG))
				{
				}
				if (SaveSlot == 1 && !UseCustomSaveLoad && GUI.Button(LoadR, UMLang.LoadGame, MenGUI))
				{
					MenStat = 100;
					UMSaveLoad.LoadPlayer();
				}
			}
			if (UsingStore && GUI.Button(StoreR, UMLang.Store, MenGUI))
				MenStat = 11;
			if (GUI.Button(OptionsR, UMLang.Options, MenGUI))
				MenStat = 2;
			// OnGUI runs several times per frame, and GetKeyDown stays true for the whole frame.
			// After Escape leaves a sub-page, a later pass in that frame would reach this test, so
			// PressDelay keeps it from quitting.
			if (GUI.Button(ExitR, UMLang.Exit, MenGUI) || Input.GetKeyDown(KeyCode.Escape))
			{
				if (PressDelay == 0)
					Application.Quit();
			}
		}
		if (MenStat == 2)
		{
			if (GUI.Button(TitleR, UMLang.Options, LargeMen))
			{
			}
			if (GUI.Button(LeftMen_Up, UMLang.LangTe, UMStats.IMG))
			{
			}
			// Only one of each pair is drawn, so a tap cycles the value once per frame. The
			// language change here is saved as LangPicked, with Sens, on Back or Escape.
			if (UMStats.Lang == 0 && GUI.Button(RightMen_Up, UMLang.English, MenGUI))
				UMStats.Lang = 1;
			if (UMStats.Lang == 1 && GUI.Button(RightMen_Up, UMLang.Russian, MenGUI))
				UMStats.Lang = 0;
			if (UseSensetiveOpt)
			{
				if (GUI.Button(LeftMen_Mid, UMLang.SensT, UMStats.IMG))
				{
				}
				// Sens cycles 0, 1, 2 and back to 0, shown as Norm, Fast and Slow; it is saved
				// only on Back.
				if (UMStats.Sens == 0 && GUI.Button(RightMen_Mid, UMLang.Norm, MenGUI))
					UMStats.Sens = 1;
				if (UMStats.Sens == 1 && GUI.Button(RightMen_Mid, UMLang.Fast, MenGUI))
					UMStats.Sens = 2;
				if (UMStats.Sens == 2 && GUI.Button(RightMen_Mid, UMLang.Slow, MenGUI))
					UMStats.Sens = 0;
			}
		}
		if (MenStat == 11)
		{
			// ItemInList ranges from 0 to UMStats.StIt inclusive. The arrows draw at every index,
			// but they step only within that range.
			if (GUI.Button(LeftArr, "<", LargeMen) && ItemInList > 0)
				ItemInList--;
			if (GUI.Button(RightArr, ">", LargeMen) && ItemInList < UMStats.StIt)
				ItemInList++;
		}
		if (MenStat == 2 || MenStat == 11)
		{
			// Back or Escape saves Sens and the language, from the store too. By the time the
			// next block checks, MenStat is already 1, so it does not fire a second time.
			if (GUI.Button(ExitR, UMLang.Back, MenGUI) || Input.GetKeyDown(KeyCode.Escape))
			{
				MenStat = 1;
				PressDelay = 10;
				PlayerPrefs.SetFloat("Sens", UMStats.Sens);
				PlayerPrefs.SetFloat("LangPicked", UMStats.Lang + 1);
			}
		}
		if (MenStat == 11)
		{
			if (GUI.Button(ExitR, UMLang.Back, MenGUI) || Input.GetKeyDown(KeyCode.Escape))
			{
				MenStat = 1;
				PressDelay = 10;
			}
		}
	}

	public virtual void Main()
	{
	}
}
