/*
 * Makes an object talkable. Start forces its tag to NPC so CharacterInteractor treats it as one,
 * Click switches the conversation to ConversationStateIfTalk, and ShowSign places a talk sign at
 * the object's position.
 */
using System;
using UnityEngine;

[Serializable]
public class NPCTalk : MonoBehaviour
{
	public int ConversationStateIfTalk;

	[NonSerialized]
	public static int ConSt;

	private Transform ThisTransform;

	public bool UseTalkSign = true;

	static NPCTalk()
	{
	}

	public virtual void Start()
	{
		if (gameObject.tag != "NPC")
		{
			gameObject.tag = "NPC";
		}
		ThisTransform = transform;
	}

	public virtual void Click()
	{
		ConSt = ConversationStateIfTalk;
		ConversationController.ConversationState = ConSt;
		Debug.Log("Call talk:" + ConversationController.ConversationState);
	}

	public virtual void ShowSign()
	{
		if (UseTalkSign)
		{
			SignsController.ShowSign(ThisTransform.position);
		}
	}

	public virtual void Main()
	{
	}
}
