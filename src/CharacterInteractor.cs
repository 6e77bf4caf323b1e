/*
 * Casts a 4-unit ray forward each frame, from the camera in FPS mode or from the player otherwise,
 * and turns what it hits into a context action. Update sorts the hit collider's tag into the
 * static ItemType, a button caption and the remembered hit. OnGUI then shows one button, and
 * pressing it or E sends Click to the remembered collider, destroys an Item or saves the game.
 * Init picks the ray source; Connector.GeneratePlayer calls it with mode 2 after spawning a
 * player.
 */
using System;
using UnityEngine;

[Serializable]
public class CharacterInteractor : MonoBehaviour
{
	private RaycastHit hit;

	private RaycastHit LastItemHit;

	[NonSerialized]
	public static GameObject RayObj;

	[NonSerialized]
	public static Transform RayObjT;

	private Vector3 RayFwd;

	private int layerMask;

	private Rect Buttons;

	[NonSerialized]
	public static int ItemType;

	private int ResetScan = 5;

	[NonSerialized]
	public static int BeaconV;

	private GUIStyle LocalGUI;

	private string ButtonText = string.Empty;

	public bool AlternativeSave;

	[NonSerialized]
	public static float ScanCorr;

	static CharacterInteractor()
	{
	}

	public virtual void Start()
	{
		LocalGUI = UMStats.AMG;
		Buttons = new Rect(Screen.width * 0.6f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.1f);
		if (Connector.FPSCon)
		{
			Init(1);
		}
		else
		{
			Init(2);
		}
	}

	public virtual void Update()
	{
		// 1024 is bit 10, so after inversion the mask covers every layer except layer 10.
		layerMask = 1024;
		layerMask = ~layerMask;
		if (RayObj == null || UMStats.CutSc || UMStats.Paused)
		{
			return;
		}
		// ItemType fades out instead of clearing at once. A hit sets ResetScan to 5; without
		// further hits it counts down 4, 3, 2, 1, 0, and only the sixth frame clears ItemType, so
		// the button does not flicker.
		if (ResetScan != 0)
		{
			ResetScan--;
		}
		else
		{
			ItemType = 0;
		}
		RayFwd = RayObjT.TransformDirection(Vector3.forward);
		// ScanCorr raises the ray origin by one unit when casting from the player and is zero when
		// casting from the camera.
		if (!Physics.Raycast(new Vector3(RayObjT.position.x, RayObjT.position.y + ScanCorr, RayObjT.position.z), RayFwd, out hit, 4f, layerMask))
		{
			return;
		}
		if (hit.collider.tag == "OpenDoor" || hit.collider.tag == "WarpZone")
		{
			ItemType = 1;
			ResetScan = 5;
			ButtonText = UMLang.OpenT + "/" + UMLang.CloseT;
			LastItemHit = hit;
		}
		if (hit.collider.tag == "TakeItem")
		{
			ItemType = 1;
			ResetScan = 5;
			ButtonText = UMLang.TakeT;
			LastItemHit = hit;
		}
		if (hit.collider.tag == "Comment" || hit.collider.tag == "MessBox")
		{
			ItemType = 1;
			ResetScan = 5;
			ButtonText = UMLang.LookT;
			LastItemHit = hit;
		}
		if (hit.collider.tag == "SaveGame")
		{
			ItemType = 6;
			ResetScan = 5;
			ButtonText = UMLang.SaveGame;
		}
		if (hit.collider.tag == "NPC")
		{
			ItemType = 1;
			ResetScan = 5;
			((NPCTalk)hit.collider.GetComponent(typeof(NPCTalk))).ShowSign();
			ButtonText = UMLang.TalkT;
			LastItemHit = hit;
		}
		if (hit.collider.tag == "Item")
		{
			ItemType = 5;
			ResetScan = 5;
			LastItemHit = hit;
		}
	}

	public virtual void OnGUI()
	{
		if (UMStats.Paused || UMStats.CustomPause)
		{
			return;
		}
		if (ItemType == 1 && (GUI.Button(Buttons, ButtonText, LocalGUI) || Input.GetKeyDown(KeyCode.E)))
		{
			LastItemHit.collider.SendMessage("Click");
		}
		if (ItemType == 5 && (GUI.Button(Buttons, UMLang.TakeT, LocalGUI) || Input.GetKeyDown(KeyCode.E)))
		{
			ItemType = 0;
			UnityEngine.Object.Destroy(LastItemHit.collider.gameObject);
		}
		if (!AlternativeSave && ItemType == 6 && (GUI.Button(Buttons, UMLang.SaveGame, LocalGUI) || Input.GetKeyDown(KeyCode.E)))
		{
			UMSaveLoad.SavePlayer();
		}
	}

	public static void Init(int Mode)
	{
		if (Mode == 1)
		{
			ScanCorr = 0f;
			// Both modes keep an existing RayObj and only search when none is set, so a source
			// found earlier in the run is reused.
			if (RayObj == null && Camera.main != null)
			{
				RayObj = Camera.main.gameObject;
				Debug.Log("Interactor: Raycasting from camera.");
			}
			if (RayObj == null)
			{
				Debug.Log("Interactor: Fail to start raycasting from main camera for some reason.");
			}
			else
			{
				RayObjT = RayObj.transform;
			}
		}
		if (Mode != 2)
		{
			return;
		}
		ScanCorr = 1f;
		if (RayObj == null)
		{
			RayObj = GameObject.FindWithTag("Player");
			if (RayObj != null)
			{
				Debug.Log("Interactor: Raycasting from Player.");
			}
		}
		if (RayObj != null)
		{
			RayObjT = RayObj.transform;
		}
	}

	public virtual void Main()
	{
	}
}
