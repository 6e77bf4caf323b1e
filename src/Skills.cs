/*
 * Draws a character button showing the player's portrait. Pressing it opens a character panel and
 * pauses the game through UMStats.CustomPause; Escape closes the panel and lifts that pause. The
 * button shows only when no conversation is running, the game is not paused and the panel is
 * closed, and clicks are ignored while the death menu is up.
 */
using System;
using UnityEngine;

[Serializable]
public class Skills : MonoBehaviour
{
	[NonSerialized]
	public static GUIStyle LocalMen;

	[NonSerialized]
	public static bool Shown;

	/// <summary>
	/// Counts down by one each Update frame and is shared by all instances. With the default of 10,
	/// clicks on the button are ignored for the first ten frames.
	/// </summary>
	[NonSerialized]
	public static int PressDelay = 10;

	private Rect SkMenR;

	private Rect SkButtonR;

	private Texture2D CharacterButton;

	public Texture2D CharacterPortrait;

	private Texture2D Ramka;

	private Rect RamkaR;

	[NonSerialized]
	public static GUIStyle EmptyGUI;

	public void Start() 
    {
        LocalMen = UMStats.LLO;
        CharacterButton = UMStats.BPc;
        EmptyGUI = UMStats.EGUI;
        Ramka = UMStats.RTe;
        SkMenR = new Rect(Screen.width * 0.1f, Screen.height * 0.15f, Screen.width * 0.8f, Screen.height * 0.1f);
        SkButtonR = new Rect(Screen.width * 0.01f, Screen.height * 0.15f, Screen.width * 0.1f, Screen.width * 0.1f);
        RamkaR = new Rect(Screen.width * 0.02f, Screen.height * 0.1f, Screen.width * 0.98f, Screen.height * 0.9f);
	}

	public void Update()
	{
		if (PressDelay > 0)
		{
			PressDelay--;
		}
		if (Shown && Input.GetKeyDown(KeyCode.Escape))
		{
			Shown = false;
			UMStats.CustomPause = false;
		}
	}

	public void OnGUI()
	{
		if (ConversationController.ConversationState == 0 && !UMStats.Paused && Shown == false)
		{
		    GUI.DrawTexture(SkButtonR, CharacterButton);
		    GUI.DrawTexture(SkButtonR, CharacterPortrait);
			// The portrait is drawn over the button texture, and an invisible button in the same
			// rect takes the click.
			if (GUI.Button(SkButtonR, string.Empty, EmptyGUI) && PressDelay == 0 && InGameMen.DeathMenShow == false)
		    {
			    ShowSk();
			}
		}
		if (Shown)
		{
		    GUI.DrawTexture(RamkaR, Ramka);
			if (GUI.Button(SkMenR, UMLang.Stats, LocalMen))
		    {
			}
		}
	}

	/// <summary>
	/// Setting ConversationState to 0 ends any conversation before the panel shows. CustomPause
	/// stays set until Escape clears it in Update.
	/// </summary>
	public static void ShowSk()
	{
		ConversationController.UncheckPause = false;
		ConversationController.ConversationState = 0;
		Skills.Shown = true;
		UMStats.CustomPause = true;
	}
}
