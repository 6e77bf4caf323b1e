/*
 * Provides five on-screen touch buttons whose state other scripts read through ButtonPressed or
 * Button(index). Each button is a square one tenth of the screen width, placed at a fractional
 * ButtonPlaces position, and a place of (0,0) disables it for both touch and drawing. Update first
 * ages each press, then marks every button under a current touch. OnGUI draws a button only when
 * its ShowButtons entry is 1.
 */
using System;
using UnityEngine;

[Serializable]
public class MTButtons : MonoBehaviour
{
	public Vector2[] ButtonPlaces;

	[NonSerialized]
	public static bool[] ButtonPressed = new bool[5];

	[NonSerialized]
	public static int[] ShowButtons = new int[5];

	private int[] ButtonCoolDown;

	public Texture2D BasicButtonPic;

	private Rect[] ButtonsRect;

	public Texture2D[] ButtonsPic;

	private Vector2 touchPosition;

	/// <summary>
	/// Start, Update and OnGUI address fixed indices 0 to 4, so they rely on these lengths of five.
	/// </summary>
	public MTButtons()
	{
		ButtonPlaces = new Vector2[5];
		ButtonCoolDown = new int[5];
		ButtonsRect = new Rect[5];
		ButtonsPic = new Texture2D[5];
	}

	public virtual void Start()
	{
		// Both sides are 10% of the screen width, so the buttons stay square. For example, on a
		// 1280x720 screen with place (0.9, 0.5) the rect is (1152, 360, 128, 128).
		ButtonsRect[0] = new Rect(Screen.width * ButtonPlaces[0].x, Screen.height * ButtonPlaces[0].y, Screen.width * 0.1f, Screen.width * 0.1f);
		ButtonsRect[1] = new Rect(Screen.width * ButtonPlaces[1].x, Screen.height * ButtonPlaces[1].y, Screen.width * 0.1f, Screen.width * 0.1f);
		ButtonsRect[2] = new Rect(Screen.width * ButtonPlaces[2].x, Screen.height * ButtonPlaces[2].y, Screen.width * 0.1f, Screen.width * 0.1f);
		ButtonsRect[3] = new Rect(Screen.width * ButtonPlaces[3].x, Screen.height * ButtonPlaces[3].y, Screen.width * 0.1f, Screen.width * 0.1f);
		ButtonsRect[4] = new Rect(Screen.width * ButtonPlaces[4].x, Screen.height * ButtonPlaces[4].y, Screen.width * 0.1f, Screen.width * 0.1f);
	}

	public virtual void Update()
	{
		// A press stays true while its cooldown is above zero. Buttons 0, 3 and 4 stay pressed for
		// three frames after the last touch, while buttons 1 and 2 read false on the first frame
		// without a touch.
		if (ButtonCoolDown[0] > 0)
		{
			ButtonCoolDown[0]--;
		}
		else
		{
			ButtonPressed[0] = false;
		}
		if (ButtonCoolDown[1] > 0)
		{
			ButtonCoolDown[1]--;
		}
		else
		{
			ButtonPressed[1] = false;
		}
		if (ButtonCoolDown[2] > 0)
		{
			ButtonCoolDown[2]--;
		}
		else
		{
			ButtonPressed[2] = false;
		}
		if (ButtonCoolDown[3] > 0)
		{
			ButtonCoolDown[3]--;
		}
		else
		{
			ButtonPressed[3] = false;
		}
		if (ButtonCoolDown[4] > 0)
		{
			ButtonCoolDown[4]--;
		}
		else
		{
			ButtonPressed[4] = false;
		}
		if (!UMStats.Paused && !UMStats.CutSc && !UMStats.CustomPause)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				touchPosition = Input.GetTouch(i).position;
				touchPosition.y = Screen.height - touchPosition.y;
				// Each touch is tested against every button, so a finger on overlapping rects
				// presses all of them, and several fingers can press different buttons.
				if ((ButtonPlaces[0].x != 0f || ButtonPlaces[0].y != 0f) && ButtonsRect[0].Contains(touchPosition))
				{
					ButtonPressed[0] = true;
					ButtonCoolDown[0] = 3;
				}
				if ((ButtonPlaces[1].x != 0f || ButtonPlaces[1].y != 0f) && ButtonsRect[1].Contains(touchPosition))
				{
					ButtonPressed[1] = true;
					ButtonCoolDown[1] = 0;
				}
				if ((ButtonPlaces[2].x != 0f || ButtonPlaces[2].y != 0f) && ButtonsRect[2].Contains(touchPosition))
				{
					ButtonPressed[2] = true;
					ButtonCoolDown[2] = 0;
				}
				if ((ButtonPlaces[3].x != 0f || ButtonPlaces[3].y != 0f) && ButtonsRect[3].Contains(touchPosition))
				{
					ButtonPressed[3] = true;
					ButtonCoolDown[3] = 3;
				}
				if ((ButtonPlaces[4].x != 0f || ButtonPlaces[4].y != 0f) && ButtonsRect[4].Contains(touchPosition))
				{
					ButtonPressed[4] = true;
					ButtonCoolDown[4] = 3;
				}
			}
		}
	}

	public virtual void OnGUI()
	{
		if (!UMStats.Paused && !UMStats.CutSc && !UMStats.CustomPause)
		{
			if (ShowButtons[0] == 1 && (ButtonPlaces[0].x != 0f || ButtonPlaces[0].y != 0f))
			{
				GUI.DrawTexture(ButtonsRect[0], BasicButtonPic);
				GUI.DrawTexture(ButtonsRect[0], ButtonsPic[0]);
			}
			if (ShowButtons[1] == 1 && (ButtonPlaces[1].x != 0f || ButtonPlaces[1].y != 0f))
			{
				GUI.DrawTexture(ButtonsRect[1], BasicButtonPic);
				GUI.DrawTexture(ButtonsRect[1], ButtonsPic[1]);
			}
			if (ShowButtons[2] == 1 && (ButtonPlaces[2].x != 0f || ButtonPlaces[2].y != 0f))
			{
				GUI.DrawTexture(ButtonsRect[2], BasicButtonPic);
				GUI.DrawTexture(ButtonsRect[2], ButtonsPic[2]);
			}
			if (ShowButtons[3] == 1 && (ButtonPlaces[3].x != 0f || ButtonPlaces[3].y != 0f))
			{
				GUI.DrawTexture(ButtonsRect[3], BasicButtonPic);
				GUI.DrawTexture(ButtonsRect[3], ButtonsPic[3]);
			}
			if (ShowButtons[4] == 1 && (ButtonPlaces[4].x != 0f || ButtonPlaces[4].y != 0f))
			{
				GUI.DrawTexture(ButtonsRect[4], BasicButtonPic);
				GUI.DrawTexture(ButtonsRect[4], ButtonsPic[4]);
			}
		}
	}

	/// <summary>
	/// Mode is an index from 0 to 4, and any other value throws IndexOutOfRangeException.
	/// </summary>
	public static bool Button(int Mode)
	{
		return ButtonPressed[Mode];
	}
}
