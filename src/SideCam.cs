/*
 * Switches this camera between a side view that trails the target from above and a behind view.
 * The behind view parents the camera to the player or to Cannon. Button 0 of MTButtons toggles
 * between the two, with a 10-frame lockout. In the follow modes LateUpdate picks a CamPoint-tagged
 * object, or else the player, as the target, then either eases toward it or holds the behind pose.
 */
using System;
using UnityEngine;

[Serializable]
public class SideCam : MonoBehaviour
{
	[NonSerialized]
	public static bool Init;

	[NonSerialized]
	public static bool FromBehind;

	private GameObject ThisGO;

	private Transform ThisGOT;

	[NonSerialized]
	public static GameObject Player;

	[NonSerialized]
	public static Transform PlayerT;

	public Camera c;

	public Texture2D CamChange;

	[NonSerialized]
	public static Texture2D CamChangeButton;

	[NonSerialized]
	public static Rect CamChangeRect;

	[NonSerialized]
	public static GUIStyle EmtyGUI;

	public GameObject Cannon;

	[NonSerialized]
	public static Transform CannonT;

	private GameObject CamLookPoint;

	public CamMode CamModes;

	public int DistanceFormCamera = 15;

	[NonSerialized]
	public static int DownTimer = 10;

	public virtual void Start()
	{
		Init = false;
		CamChangeButton = UMStats.BPc;
		EmtyGUI = UMStats.EGUI;
		ThisGO = gameObject;
		ThisGOT = ThisGO.transform;
		CamChangeRect = new Rect(Screen.width - Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.1f, Screen.width * 0.1f);
		if (Cannon != null)
		{
			CannonT = Cannon.transform;
		}
		CamLookPoint = GameObject.FindWithTag("CamPoint");
	}

	public virtual void Update()
	{
		// Resetting DownTimer to 10 in the first branch stops the second branch from undoing the
		// switch in the same frame. The lockout also stops repeated toggles while the button stays
		// held.
		if (!FromBehind && DownTimer == 0 && MTButtons.Button(0))
		{
			SetV(1);
			FromBehind = true;
			DownTimer = 10;
		}
		if (FromBehind && DownTimer == 0 && MTButtons.Button(0))
		{
			SetV(2);
			FromBehind = false;
			DownTimer = 10;
		}
	}

	public virtual void LateUpdate()
	{
		if (DownTimer > 0)
		{
			DownTimer--;
		}
		if (CamModes == CamMode.FollowPlayer || CamModes == CamMode.FollowPlayer3POnly)
		{
			if (Player == null)
			{
				if (CamLookPoint != null)
				{
					Player = CamLookPoint;
				}
				else
				{
					Player = GameObject.FindWithTag("Player");
				}
				if (Player != null)
				{
					PlayerT = Player.transform;
					// A behind view chosen before any target existed is applied as soon as one is
					// found.
					if (FromBehind)
					{
						SetV(1);
					}
				}
			}
			// Until a player or camera point is found there is nothing to follow.
			if (Player == null)
			{
				return;
			}
			if (!FromBehind)
			{
				SetV(2);
				ThisGOT.LookAt(new Vector3(PlayerT.position.x, PlayerT.position.y + 1f, PlayerT.position.z));
			}
			else if (Cannon == null)
			{
				ThisGOT.LookAt(new Vector3(PlayerT.position.x, PlayerT.position.y, PlayerT.position.z));
			}
			else
			{
				// With an identity local rotation, the camera parented to the cannon simply takes
				// the cannon's orientation.
				ThisGOT.localRotation = Quaternion.identity;
			}
		}
	}

	public virtual void SetV(int Mode)
	{
		if (Mode == 1)
		{
			if (Cannon == null)
			{
				ThisGOT.parent = PlayerT.transform;
				ThisGOT.localPosition = new Vector3(0f, 392f, -216f);
			}
			else
			{
				ThisGOT.parent = CannonT;
				ThisGOT.localPosition = new Vector3(0f, 1f, -1f);
			}
		}
		if (Mode == 2)
		{
			// The first side-view call snaps to the offset point, so a target at (0,0,0) with
			// distance 15 puts the camera at (15,15,-1). Later calls move a 10*deltaTime fraction
			// of the remaining distance.
			if (!Init)
			{
				ThisGOT.localPosition = new Vector3(PlayerT.position.x + DistanceFormCamera, PlayerT.position.y + DistanceFormCamera, PlayerT.position.z - 1f);
				Init = true;
			}
			ThisGOT.parent = null;
			ThisGOT.localPosition = Vector3.Lerp(ThisGOT.localPosition, new Vector3(PlayerT.position.x + DistanceFormCamera, PlayerT.position.y + DistanceFormCamera, PlayerT.position.z - 1f), Time.deltaTime * 10f);
		}
	}
}
