/*
 * Turns screen touches into raycasts from the main camera and skips touches inside up to two
 * joystick rectangles. Click walks through all touches, stores the tag or name of what was hit in
 * the static Return, and sends Click to colliders whose touch began that frame; CheckTag and
 * CheckName wrap it. With StandartObjects set, Update runs this every frame and, in FPS mode,
 * turns the player to face a tapped Monster or Head.
 */
using System;
using UnityEngine;

[Serializable]
public class ClickToObject : MonoBehaviour
{
	public bool StandartObjects;

	public float ClickDistance = 4f;

	[NonSerialized]
	public static float CD;

	[NonSerialized]
	public static Camera MainCam;

	[NonSerialized]
	public static Transform MainCamT;

	[NonSerialized]
	public static Vector2 ClickPosition;

	[NonSerialized]
	public static Vector2 touchPositionRev;

	[NonSerialized]
	public static Ray ray;

	[NonSerialized]
	public static RaycastHit TapHit;

	[NonSerialized]
	public static string Return = string.Empty;

	[NonSerialized]
	public static string ReturnTag = string.Empty;

	[NonSerialized]
	public static Rect[] ExeptionRect = new Rect[2];

	[NonSerialized]
	public static Transform PlayerT;

	public GameObject[] ExeptionRectObject = new GameObject[2];

	public virtual void Start()
	{
		// The distance is copied into a static so the static Click can use it, and the joystick
		// rectangles are read only once, here.
		CD = ClickDistance;
		Connector.CamInit();
		MainCam = Connector.MainCamera;
		MainCamT = MainCam.gameObject.transform;
		if (ExeptionRectObject[0] != null)
		{
			ExeptionRect[0] = ((CustomJoystick)ExeptionRectObject[0].GetComponent(typeof(CustomJoystick))).GetRect();
		}
		if (ExeptionRectObject[1] != null)
		{
			ExeptionRect[1] = ((CustomJoystick)ExeptionRectObject[1].GetComponent(typeof(CustomJoystick))).GetRect();
		}
	}

	public virtual void Update()
	{
		if (!StandartObjects)
		{
			return;
		}
		ReturnTag = CheckTag();
		if (Connector.FPSCon && (ReturnTag == "Monster" || ReturnTag == "Head"))
		{
			if (PlayerT == null)
			{
				PlayerT = GameObject.FindWithTag("Player").transform;
			}
			// The look target keeps the player's own y, so the player only turns about the
			// vertical axis.
			PlayerT.LookAt(new Vector3(TapHit.point.x, PlayerT.position.y, TapHit.point.z));
		}
		ReturnTag = "nan";
	}

	public static string CheckName()
	{
		Click(1);
		return Return;
	}

	public static string CheckTag()
	{
		Click(2);
		return Return;
	}

	public static void Click(int Mode)
	{
		// Every touch is processed; Return ends up holding the last touch that hit something, or
		// "nan" if none did. Only a touch that has just begun sends Click.
		if (Input.touchCount > 0)
		{
			Return = "nan";
			int i = 0;
			while (i < Input.touchCount)
			{
				ClickPosition = Input.GetTouch(i).position;
				touchPositionRev = ClickPosition;
				// The flipped y is used only for the rectangle tests, which use GUI space with its
				// origin at the top left; the ray uses the unflipped position.
				touchPositionRev.y = Screen.height - ClickPosition.y;
				ray = MainCam.ScreenPointToRay(ClickPosition);
				if (!ExeptionRect[0].Contains(touchPositionRev) && !ExeptionRect[1].Contains(touchPositionRev) && Physics.Raycast(ray, out TapHit, CD))
				{
					if (Mode == 2)
					{
						Return = TapHit.collider.tag;
					}
					if (Mode == 1)
					{
						Return = TapHit.collider.name;
					}
					if (Input.GetTouch(i).phase == TouchPhase.Began)
					{
						TapHit.collider.SendMessage("Click");
					}
				}
				i++;
			}
		}
		else
		{
			Return = "nan";
		}
	}

	public virtual void Main()
	{
	}
}
