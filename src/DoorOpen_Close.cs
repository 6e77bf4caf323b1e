/*
 * Runs a clickable door or bonus crate. Click gives a crate's item reward once, then acts on the
 * door's mode: it opens or closes an open door, checks for the key item on a locked one, shows a
 * message for a closed one, or passes the click to the parent object. OpenOrClose plays the
 * object's clip forward to open or backward to close. Update counts down a crate's timer and then
 * closes it through OpClA.
 */
using UnityEngine;

public class DoorOpen_Close : MonoBehaviour
{
	public bool ItsBonusCrate;
	private float Timer;
	private bool OpenedByPlayer;
	private bool DoorOpen;
	public int HowManyItemsToGive;
	public int ItemIDToGive;
	private Animation AnimationT;
	private string AnimCl = "";
	public int KeyItemID;
	public ModeD Door;
	[HideInInspector] public bool BonusTaken;

	public void Start()
	{
		BonusTaken = false;
		// Only these two modes cache the clip name, and OpenOrClose needs it.
		if(Door == ModeD.Opened || Door == ModeD.OpenWithKey) {
			AnimationT = (Animation)gameObject.GetComponent(typeof(Animation));
			AnimCl = AnimationT.clip.name;
		}
	}

	public void Update()
	{
		if(ItsBonusCrate && OpenedByPlayer) {
			// The timer falls at 0.9 per second, so a 2-second timer closes the crate after about
			// 2.2 seconds.
			if(Timer > 0) Timer -= .9f*Time.deltaTime;	else {
				OpClA();
				OpenedByPlayer = false;
			}
		}
	}

	public void Click()
	{
		if(ItsBonusCrate && BonusTaken == false) {
			BonusTaken = true;
			UMItems.GiveItem(HowManyItemsToGive, ItemIDToGive);
		}
		if(Door == ModeD.Opened) OpenOrClose(1);
		if(Door == ModeD.OpenWithKey) {
			if(UMItems.CheckItem(KeyItemID) > 0) OpenOrClose(1);	else UMMessageLine.ShowMsg(UMLang.LockedT);
		}
		if(Door == ModeD.Closed && Connector.MessLineCon) UMMessageLine.ShowMsg(1);
		if(Door == ModeD.Child) transform.parent.gameObject.SendMessage("Click");
	}

	public void OpenOrClose(int AdditionalParameter)
	{
		// Both blocks are skipped while the clip is still playing, so clicking during the
		// animation only replays the sound.
		if(DoorOpen) if(!GetComponent<Animation>().IsPlaying(AnimCl)) {
			GetComponent<Animation>()[AnimCl].speed = - 1;
			// Speed -1 from time 2 plays the clip backwards, which closes the door.
			GetComponent<Animation>()[AnimCl].time = 2;
			GetComponent<Animation>().Play(AnimCl); DoorOpen = false;
		}
		if(DoorOpen == false) if(!GetComponent<Animation>().IsPlaying(AnimCl)) {
			GetComponent<Animation>()[AnimCl].speed = 1;
		GetComponent<Animation>().Play(AnimCl);
			DoorOpen = true;
			// Only a click passes 1. OpClA passes 0, so the closing it triggers does not arm the
			// timer again.
			if(AdditionalParameter == 1) {
				OpenedByPlayer = true;
				if(ItsBonusCrate) Timer = 2;
			}
		}
		if(GetComponent<AudioSource>() != null) GetComponent<AudioSource>().Play();
	}

	public void OpClA()
	{
		if(Door == ModeD.Opened || Door == ModeD.OpenWithKey) OpenOrClose(0);
	}

	public void PrizeIn(int PrizeN)
	{
		HowManyItemsToGive = PrizeN;
	}
}
