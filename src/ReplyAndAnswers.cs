/*
 * Holds one conversation reply. On every frame that the global conversation state equals
 * StartThisReply, it pushes its portrait, text, auto-option setting and two answer buttons, with
 * the state each button leads to, into ConversationController.
 */
using System;
using UnityEngine;

[Serializable]
public class ReplyAndAnswers : MonoBehaviour
{
	public int StartThisReply;

	[NonSerialized]
	public static int Character;

	public int UseAutoOptions;

	public Texture2D[] Portrait = new Texture2D[2];

	public string ReplyTextLang0 = string.Empty;

	public string ReplyTextLang1 = string.Empty;

	public string[] ButtonName_1 = new string[2];

	public int ReplyIfPressed_1;

	public string[] ButtonName_2 = new string[2];

	public int ReplyIfPressed_2;

	public bool NoPause;

	static ReplyAndAnswers()
	{
	}

	public virtual void Update()
	{
		if (StartThisReply == ConversationController.ConversationState)
		{
			// Portrait is indexed by the shared Character value, and texts and button names by
			// UMStats.Lang, so each array needs an entry for every value those can take.
			ConversationController.Portrait = Portrait[Character];
			if (UMStats.Lang == 0)
			{
				ConversationController.TextM = ReplyTextLang0;
			}
			if (UMStats.Lang == 1)
			{
				ConversationController.TextM = ReplyTextLang1;
			}
			ConversationController.UseAutoOptions = UseAutoOptions;
			ConversationController.ResB1 = ReplyIfPressed_1;
			// A button name of "nan" clears the button; any other name gets a number in front, so
			// "Yes" becomes "1. Yes".
			if (ButtonName_1[UMStats.Lang] != "nan")
			{
				ConversationController.Button1Name = "1. " + ButtonName_1[UMStats.Lang];
			}
			else
			{
				ConversationController.Button1Name = null;
			}
			ConversationController.ResB2 = ReplyIfPressed_2;
			if (ButtonName_2[UMStats.Lang] != "nan")
			{
				ConversationController.Button2Name = "2. " + ButtonName_2[UMStats.Lang];
			}
			else
			{
				ConversationController.Button2Name = null;
			}
			if (NoPause)
			{
				ConversationController.ActionConvState = StartThisReply;
			}
		}
	}

	public virtual void Main()
	{
	}
}
