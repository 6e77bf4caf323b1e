/*
 * Moves a first-person player through its CharacterController using the joystick steps in
 * Connector and the WASD keys. Update first finds the tagged player and the main camera. Once both
 * are known, it maps the step values each frame to forward and strafe speeds, body turns and
 * camera pitch. MoveInA and MoveInB hold a speed for a few frames, so movement fades out just
 * after input stops.
 */
using System;
using UnityEngine;

[Serializable]
public class FPSControl : MonoBehaviour
{
	private GameObject Player;

	private Transform PlayerT;

	private CharacterController PlayerCtrl;

	private GameObject PlayerCam;

	private Transform PlayerCamT;

	private int XMove;

	private int YMove;

	private int XLook;

	private int YLook;

	private int StopMovingTime = 5;

	private int StopStrafeTime = 5;

	private Vector3 PlayerFwd;

	private Vector3 PlayerLeft;

	private float PlayerInitSpeed = 3f;

	private float PlayerSpeed;

	private float PlayerSpeedI;

	private float StrafeSpeedI;

	private float pushPower = 2f;

	public virtual void Start()
	{
		// Sens 0, 1 and 2 (Normal, Fast, Slow) give speeds 3, 3.75 and 2.25. Other values leave the speed at 0.
		if (UMStats.Sens == 0)
		{
			PlayerSpeed = PlayerInitSpeed * 1f;
		}
		if (UMStats.Sens == 1)
		{
			PlayerSpeed = PlayerInitSpeed * 1.25f;
		}
		if (UMStats.Sens == 2)
		{
			PlayerSpeed = PlayerInitSpeed * 0.75f;
		}
	}

	public virtual void Update()
	{
		if (Player == null)
		{
			Player = GameObject.FindWithTag("Player");
			if (Player != null)
			{
				PlayerT = Player.transform;
				PlayerCtrl = (CharacterController)Player.GetComponent(typeof(CharacterController));
				PlayerCam = GameObject.FindWithTag("MainCamera");
				PlayerCamT = PlayerCam.transform;
			}
		}
		else
		{
			XMove = Connector.JoyInputX;
			YMove = Connector.JoyInputY;
			XLook = Connector.JoyInputRX;
			YLook = Connector.JoyInputRY;
			// Each MoveIn call sets its countdown to 3, so a held speed still applies for three
			// frames without input and is then cleared.
			if (StopMovingTime != 0)
			{
				StopMovingTime--;
			}
			else
			{
				PlayerSpeedI = 0f;
			}
			if (StopStrafeTime != 0)
			{
				StopStrafeTime--;
			}
			else
			{
				StrafeSpeedI = 0f;
			}
			PlayerFwd = PlayerT.TransformDirection(Vector3.forward);
			PlayerLeft = PlayerT.TransformDirection(Vector3.left);
			// A y step of -1 or -2 moves forward at 1x or 2x speed, and +1 or +2 moves backward at
			// half or full speed. Strafing uses x at 1x or 1.5x, with positive steps moving toward
			// the player's left.
			if (YMove == -1)
			{
				MoveInA(PlayerSpeed);
			}
			if (YMove == -2)
			{
				MoveInA(PlayerSpeed * 2f);
			}
			if (YMove == 1)
			{
				MoveInA((0f - PlayerSpeed) / 2f);
			}
			if (YMove == 2)
			{
				MoveInA(0f - PlayerSpeed);
			}
			if (XMove == 1)
			{
				MoveInB(PlayerSpeed * 1f);
			}
			if (XMove == 2)
			{
				MoveInB(PlayerSpeed * 1.5f);
			}
			if (XMove == -1)
			{
				MoveInB((0f - PlayerSpeed) * 1f);
			}
			if (XMove == -2)
			{
				MoveInB((0f - PlayerSpeed) * 1.5f);
			}
			// Turns are speed times 0.7 or 1.2 degrees per frame, for example 2.1 or 3.6 degrees
			// at speed 3, and they are not scaled by frame time.
			if (XLook == -1)
			{
				PlayerT.Rotate(Vector3.up * PlayerSpeed * 0.7f, Space.World);
			}
			if (XLook == -2)
			{
				PlayerT.Rotate(Vector3.up * PlayerSpeed * 1.2f, Space.World);
			}
			if (XLook == 1)
			{
				PlayerT.Rotate(Vector3.up * (0f - PlayerSpeed) * 0.7f, Space.World);
			}
			if (XLook == 2)
			{
				PlayerT.Rotate(Vector3.up * (0f - PlayerSpeed) * 1.2f, Space.World);
			}
			// rotation.x is the quaternion x component, not an angle. Each pitch direction checks
			// only its own limit, so the camera can still pitch back from beyond ±0.6.
			if (PlayerCamT.rotation.x < 0.6f)
			{
				if (YLook == 1)
				{
					PlayerCamT.Rotate(PlayerSpeed * 0.7f, 0f, 0f);
				}
				if (YLook == 2)
				{
					PlayerCamT.Rotate(PlayerSpeed * 1.2f, 0f, 0f);
				}
			}
			if (PlayerCamT.rotation.x > -0.6f)
			{
				if (YLook == -1)
				{
					PlayerCamT.Rotate((0f - PlayerSpeed) * 0.7f, 0f, 0f);
				}
				if (YLook == -2)
				{
					PlayerCamT.Rotate((0f - PlayerSpeed) * 1.2f, 0f, 0f);
				}
			}
			// SimpleMove treats its vector as a speed per second and ignores its vertical part.
			PlayerCtrl.SimpleMove(PlayerFwd * PlayerSpeedI);
			PlayerCtrl.SimpleMove(PlayerLeft * StrafeSpeedI);
		}
		// Keys only set held speeds, and they run even before the player is found, so they take
		// effect at the next frame's SimpleMove. Left Shift doubles forward and backward speed and
		// raises strafing from 0.75x to 1x.
		if (Input.GetKey("w") && Input.GetKey(KeyCode.LeftShift))
		{
			MoveInA(PlayerSpeed * 2f);
		}
		else if (Input.GetKey("w"))
		{
			MoveInA(PlayerSpeed);
		}
		if (Input.GetKey("s") && Input.GetKey(KeyCode.LeftShift))
		{
			MoveInA(0f - PlayerSpeed);
		}
		else if (Input.GetKey("s"))
		{
			MoveInA((0f - PlayerSpeed) / 2f);
		}
		if (Input.GetKey("a") && Input.GetKey(KeyCode.LeftShift))
		{
			MoveInB(PlayerSpeed);
		}
		else if (Input.GetKey("a"))
		{
			MoveInB(PlayerSpeed * 0.75f);
		}
		if (Input.GetKey("d") && Input.GetKey(KeyCode.LeftShift))
		{
			MoveInB(0f - PlayerSpeed);
		}
		else if (Input.GetKey("d"))
		{
			MoveInB((0f - PlayerSpeed) * 0.75f);
		}
	}

	public virtual void MoveInA(float Speed)
	{
		PlayerSpeedI = Speed;
		StopMovingTime = 3;
	}

	public virtual void MoveInB(float Speed)
	{
		StrafeSpeedI = Speed;
		StopStrafeTime = 3;
	}
}
