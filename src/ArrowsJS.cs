/*
 * Draws four on-screen arrow textures and checks which of them each current touch falls inside,
 * doing both only while the game is neither paused, custom-paused nor in a cutscene. Start fixes
 * the rectangles once, from the screen size at that moment.
 */
using System;
using UnityEngine;

[Serializable]
public class ArrowsJS : MonoBehaviour
{
	private Vector2 touchPosition;

	public Texture2D ArrowU;

	private Rect ArrowUT;

	public Texture2D ArrowL;

	private Rect ArrowLT;

	public Texture2D ArrowR;

	private Rect ArrowRT;

	public Texture2D ArrowD;

	private Rect ArrowDT;

	public virtual void Start()
	{
		// Each button is a square one tenth of the screen width. Left, down and right sit in a row
		// at 80% of the height, and up sits above down at 63%.
		ArrowLT = new Rect(Screen.width * 0.01f, Screen.height * 0.8f, Screen.width * 0.1f, Screen.width * 0.1f);
		ArrowDT = new Rect(Screen.width * 0.11f, Screen.height * 0.8f, Screen.width * 0.1f, Screen.width * 0.1f);
		ArrowUT = new Rect(Screen.width * 0.11f, Screen.height * 0.63f, Screen.width * 0.1f, Screen.width * 0.1f);
		ArrowRT = new Rect(Screen.width * 0.21f, Screen.height * 0.8f, Screen.width * 0.1f, Screen.width * 0.1f);
	}

	public virtual void Update()
	{
		if (UMStats.Paused || UMStats.CutSc || UMStats.CustomPause)
		{
			return;
		}
		int i = 0;
		while (i < Input.touchCount)
		{
			touchPosition = Input.GetTouch(i).position;
			// Touch positions count y from the bottom of the screen and GUI rectangles count it
			// from the top, so y is flipped before the tests.
			touchPosition.y = Screen.height - touchPosition.y;
			if (ArrowLT.Contains(touchPosition))
			{
			}
			if (ArrowDT.Contains(touchPosition))
			{
			}
			if (ArrowUT.Contains(touchPosition))
			{
			}
			if (ArrowRT.Contains(touchPosition))
			{
			}
			i++;
		}
	}

	public virtual void OnGUI()
	{
		if (!UMStats.Paused && !UMStats.CutSc && !UMStats.CustomPause)
		{
			GUI.DrawTexture(ArrowLT, ArrowL);
			GUI.DrawTexture(ArrowDT, ArrowD);
			GUI.DrawTexture(ArrowUT, ArrowU);
			GUI.DrawTexture(ArrowRT, ArrowR);
		}
	}

	public virtual void Main()
	{
	}
}
