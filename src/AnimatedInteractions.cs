/*
 * Runs a scripted player animation tied to one conversation state. Update first finds the
 * Player-tagged object, then Init caches its CharacterController and this object's first child as
 * the spot to stand on. On every frame that ConversationController.ConversationState equals
 * ActiveIfConversationState, Update pins the player there, marks a cutscene and hands the
 * animation name and value to Connector. DisableInteraction undoes this when the state moves on,
 * or, with ActiveUntil set, only once the state reaches ActiveUntilState.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimatedInteractions : MonoBehaviour
{
	public Camera InteractionCamera;

	private Transform InteractionPlace;

	public int ActiveIfConversationState;

	private bool Initialized;

	private bool IActive;

	public bool ActiveUntil;

	public int ActiveUntilState;

	[NonSerialized]
	public static GameObject Player;

	[NonSerialized]
	public static CharacterController CahrCont;

	public string AnimationName = string.Empty;

	public int AnimationValue;

	public virtual void Start()
	{
		if (InteractionCamera != null)
		{
			InteractionCamera.enabled = false;
		}
		Initialized = false;
		IActive = false;
	}

	public virtual void Update()
	{
		// Finding the player and calling Init happen on separate frames, and Init is called again
		// each frame until the player has a CharacterController.
		if (!Initialized)
		{
			if (Player == null)
			{
				Player = GameObject.FindWithTag("Player");
			}
			else
			{
				Init();
			}
		}
		if (ConversationController.ConversationState == ActiveIfConversationState)
		{
			ConversationController.ActionConvState = ActiveIfConversationState;
			if (InteractionCamera != null)
			{
				InteractionCamera.enabled = true;
				CamControl.DisabledAll = true;
			}
			CahrCont.enabled = false;
			IActive = true;
			UMStats.CutSc = true;
			Connector.AnimIntFlag = 1;
			Connector.AnimName = AnimationName;
			Connector.AnimationValue = AnimationValue;
			// Position and rotation are reapplied on every frame the state matches, so the player
			// stays pinned to the child transform.
			Player.transform.position = InteractionPlace.position;
			Player.transform.rotation = InteractionPlace.rotation;
		}
		if (!ActiveUntil)
		{
			if (ConversationController.ConversationState != ActiveIfConversationState && IActive)
			{
				DisableInteraction();
			}
		}
		else if (ConversationController.ConversationState == ActiveUntilState && IActive)
		{
			DisableInteraction();
		}
	}

	public virtual void Init()
	{
		CahrCont = (CharacterController)Player.GetComponent(typeof(CharacterController));
		InteractionPlace = transform.GetChild(0).transform;
		if (CahrCont != null)
		{
			Initialized = true;
		}
	}

	public virtual void DisableInteraction()
	{
		UMStats.CutSc = false;
		IActive = false;
		if (InteractionCamera != null)
		{
			InteractionCamera.enabled = false;
			CamControl.DisabledAll = false;
		}
		CahrCont.enabled = true;
		Connector.AnimIntFlag = 1;
		Connector.AnimName = AnimationName;
		Connector.AnimationValue = 0;
	}

	public virtual void Main()
	{
	}
}
