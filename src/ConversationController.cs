/*
 * Shows a dialogue panel with text, an optional portrait and up to three choices whenever the
 * shared ConversationState is non-zero. Other code fills the static text, the labels and the
 * target states ResB1 and ResB2. A click writes the matching target into ConversationState, and
 * the third option ends the dialogue with 0. Update pauses the game through UMStats.CustomPause
 * for every state except 0 and ActionConvState.
 */
using System;
using UnityEngine;

[Serializable]
public class ConversationController : MonoBehaviour
{
	[NonSerialized]
	public static int ConversationState;

	[NonSerialized]
	public static int UseAutoOptions;

	[NonSerialized]
	public static int ActionConvState;

	private Texture2D Ramk;

	[NonSerialized]
	public static Texture2D Portrait;

	private Rect FontRect;

	private Rect PortraitR;

	private Rect TextR;

	private Rect[] ButtonRect = new Rect[3];

	[NonSerialized]
	public static string Button1Name = string.Empty;

	[NonSerialized]
	public static string Button2Name = string.Empty;

	[NonSerialized]
	public static string TextM = string.Empty;

	[NonSerialized]
	public static int ResB1;

	[NonSerialized]
	public static int ResB2;

	private GUIStyle LocalSmallText;

	[NonSerialized]
	public static bool UncheckPause;

	public virtual void Start()
	{
		Ramk = UMStats.RTe;
		ActionConvState = 0;
		LocalSmallText = UMStats.SWLO;
		// GUIStyle is a class, so this changes the alignment of the shared UMStats style object
		// for every other user of it too.
		LocalSmallText.alignment = TextAnchor.MiddleLeft;
		FontRect = new Rect(Screen.width * 0f, Screen.height * 0.7f, Screen.width * 1f, Screen.height * 0.3f);
		PortraitR = new Rect(Screen.width - Screen.height * 0.3f, Screen.height * 0.4f, Screen.height * 0.3f, Screen.height * 0.6f);
		TextR = new Rect(Screen.width * 0.05f, Screen.height * 0.7f, Screen.width * 0.7f, Screen.height * 0.1f);
		ButtonRect[0] = new Rect(Screen.width * 0.05f, Screen.height * 0.79f, Screen.width * 0.45f, Screen.height * 0.1f);
		ButtonRect[1] = new Rect(Screen.width * 0.05f, Screen.height * 0.86f, Screen.width * 0.45f, Screen.height * 0.1f);
		ButtonRect[2] = new Rect(Screen.width * 0.5f, Screen.height * 0.79f, Screen.width * 0.45f, Screen.height * 0.1f);
	}

	public virtual void Update()
	{
		// UncheckPause records that this script set the pause, so CustomPause is cleared once, and
		// only when this script was the one that set it.
		if (ConversationState != 0 && ConversationState != ActionConvState)
		{
			UMStats.CustomPause = true;
			UncheckPause = true;
		}
		else if (UncheckPause)
		{
			UMStats.CustomPause = false;
			UncheckPause = false;
		}
	}

	public virtual void OnGUI()
	{
		if (ConversationState != 0)
		{
			GUI.DrawTexture(FontRect, Ramk);
			if (Portrait != null)
			{
				GUI.DrawTexture(PortraitR, Portrait);
			}
			GUI.Label(TextR, TextM, LocalSmallText);
			// A null label hides the button, while an empty label still draws a clickable button.
			if (Button1Name != null && GUI.Button(ButtonRect[0], Button1Name, LocalSmallText))
			{
				ConversationState = ResB1;
			}
			if (Button2Name != null && GUI.Button(ButtonRect[1], Button2Name, LocalSmallText))
			{
				ConversationState = ResB2;
			}
			if (UseAutoOptions == 1 && GUI.Button(ButtonRect[2], "3. " + UMLang.LeaveT, LocalSmallText))
			{
				ConversationState = 0;
			}
		}
	}
}
