/*
 * Turns touches inside a square on-screen pad into steps from -2 to 2 on each axis. The left pad
 * writes them to Connector.JoyInputX/Y, and with RightJoy set they go to JoyInputRX/RY instead.
 * Awake fixes the pad square and its centre from the screen size. Update moves the drawn knob to
 * the touch, quantises the offset and resets on a touch end. Input is ignored while paused or in a
 * cutscene.
 */
using System;
using UnityEngine;

[Serializable]
public class CustomJoystick : MonoBehaviour
{
	public bool RightJoy;

	public Texture2D JoystickBase;

	private Rect JoystickBaseR;

	private Rect StickR;

	private Vector2 touchPosition;

	private Vector2 JoystickStartPoint;

	private Vector2 StickVector;

	private Vector2 StickStartVector;

	[NonSerialized]
	public static GameObject Player;

	[NonSerialized]
	public static int PlayerScanTimer = 20;

	private bool TimerOn;

	private int x;

	private int y;

	private float JoystickSize = 0.5f;

	public virtual void Awake()
	{
		if (!RightJoy)
		{
			JoystickBaseR = new Rect(Screen.width * 0f, Screen.height * 0.5f, Screen.height * JoystickSize, Screen.height * JoystickSize);
			// Both sides of the pad scale with the screen height, so it stays square, and this
			// point is its centre.
			JoystickStartPoint = new Vector2(Screen.width * 0f + Screen.height * JoystickSize / 2f, Screen.height * 0.5f + Screen.height * JoystickSize / 2f);
		}
		else
		{
			JoystickBaseR = new Rect(Screen.width * 0.7f, Screen.height * 0.5f, Screen.height * JoystickSize, Screen.height * JoystickSize);
			JoystickStartPoint = new Vector2(Screen.width * 0.7f + Screen.height * JoystickSize / 2f, Screen.height * 0.5f + Screen.height * JoystickSize / 2f);
		}
		// The knob side is a quarter of the pad side, so subtracting half of it from the centre
		// gives the top-left corner of a centred knob.
		StickVector = new Vector2(JoystickStartPoint.x - Screen.height * JoystickSize / 8f, JoystickStartPoint.y - Screen.height * JoystickSize / 8f);
		StickStartVector = new Vector2(JoystickStartPoint.x - Screen.height * JoystickSize / 8f, JoystickStartPoint.y - Screen.height * JoystickSize / 8f);
	}

	public virtual void Update()
	{
		StickR = new Rect(StickVector.x, StickVector.y, Screen.height * JoystickSize / 4f, Screen.height * JoystickSize / 4f);
		// While no player is known, the tag search runs once every 21 frames rather than every
		// frame.
		if (Player == null)
		{
			if (PlayerScanTimer != 0)
			{
				PlayerScanTimer--;
			}
			else
			{
				PlayerScanTimer = 20;
				Player = GameObject.FindWithTag("Player");
			}
		}
		if (!UMStats.Paused && !UMStats.CutSc && !UMStats.CustomPause)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				touchPosition = Input.GetTouch(i).position;
				// Touch positions have their origin at the bottom-left, while GUI rects use the
				// top-left, so y is flipped before the hit test.
				touchPosition.y = Screen.height - touchPosition.y;
				if (JoystickBaseR.Contains(touchPosition))
				{
					StickVector = new Vector2(touchPosition.x - Screen.height * JoystickSize / 8f, touchPosition.y - Screen.height * JoystickSize / 8f);
					// The offset is the centre minus the touch, as a fraction of screen width and
					// height, so a positive x means left of centre and a positive y means above
					// it.
					touchPosition.x = JoystickStartPoint.x - touchPosition.x;
					touchPosition.y = JoystickStartPoint.y - touchPosition.y;
					touchPosition.x /= Screen.width;
					touchPosition.y /= Screen.height;
					x = 0;
					y = 0;
					// With JoystickSize 0.5 the thresholds are about 0.038 and 0.125. For example,
					// a touch 0.1 of the screen width left of centre gives x = 1, and 0.13 gives
					// 2. Offsets within ±0.038 leave 0.
					if (touchPosition.x > JoystickSize / 13f && touchPosition.x < JoystickSize / 4f)
					{
						x = 1;
					}
					if (touchPosition.x >= JoystickSize / 4f)
					{
						x = 2;
					}
					if (!(touchPosition.x >= (0f - JoystickSize) / 13f) && !(touchPosition.x <= (0f - JoystickSize) / 4f))
					{
						x = -1;
					}
					if (!(touchPosition.x > (0f - JoystickSize) / 4f))
					{
						x = -2;
					}
					// The y sign is inverted against its offset, so a touch above the centre gives
					// a negative step.
					if (touchPosition.y > JoystickSize / 13f && touchPosition.y < JoystickSize / 4f)
					{
						y = -1;
					}
					if (touchPosition.y >= JoystickSize / 4f)
					{
						y = -2;
					}
					if (!(touchPosition.y >= (0f - JoystickSize) / 13f) && !(touchPosition.y <= (0f - JoystickSize) / 4f))
					{
						y = 1;
					}
					if (!(touchPosition.y > (0f - JoystickSize) / 4f))
					{
						y = 2;
					}
					if (!RightJoy)
					{
						Connector.JoyInputX = x;
						Connector.JoyInputY = y;
					}
					else
					{
						Connector.JoyInputRX = x;
						Connector.JoyInputRY = y;
					}
				}
				// A touch that ends or is cancelled anywhere on screen, not only on this pad,
				// resets the knob and this pad's outputs.
				if (Input.GetTouch(i).phase != TouchPhase.Ended && Input.GetTouch(i).phase != TouchPhase.Canceled)
				{
					continue;
				}
				StickVector = StickStartVector;
				x = 0;
				y = 0;
				if (!RightJoy)
				{
					Connector.JoyInputX = 0;
					Connector.JoyInputY = 0;
				}
				if (RightJoy)
				{
					Connector.JoyInputRX = 0;
					Connector.JoyInputRY = 0;
				}
			}
		}
	}

	public virtual void OnGUI()
	{
		if (!UMStats.Paused && !UMStats.CutSc && !UMStats.CustomPause)
		{
			GUI.DrawTexture(JoystickBaseR, JoystickBase);
			GUI.DrawTexture(StickR, JoystickBase);
		}
	}

	public virtual Rect GetRect()
	{
		return JoystickBaseR;
	}
}
