/*
 * Serves as a hub of static state for player, camera, joystick, weapon and animation values that
 * other scripts read and write. Awake resets values for each scene and detects FPS mode. Start
 * spawns the player from PlayerPrefab when the scene has none and is not the UMStats.MMN scene,
 * then notes which optional UI objects exist. Update consumes PressedItemInInventory codes for
 * healing and mana items, while NextLevel and GeneratePlayer pass through to NPCHandler to carry
 * followers between scenes.
 */
using System;
using UnityEngine;

[Serializable]
public class Connector : MonoBehaviour
{
	[NonSerialized]
	public static string PON = string.Empty;

	public string Player1ObjName = "Player";

	[NonSerialized]
	public static GameObject Player;

	[NonSerialized]
	public static CharacterController CahrCont;

	[NonSerialized]
	public static string CurrentScene = string.Empty;

	public GameObject PlayerPrefab;

	[NonSerialized]
	public static int PressedItemInInventory;

	[NonSerialized]
	public static Camera MainCamera;

	[NonSerialized]
	public static int PlaySound;

	[NonSerialized]
	public static int JoyInputX;

	[NonSerialized]
	public static int JoyInputY;

	[NonSerialized]
	public static int JoyInputRX;

	[NonSerialized]
	public static int JoyInputRY;

	[NonSerialized]
	public static bool InventUpCon;

	[NonSerialized]
	public static bool MessLineCon;

	[NonSerialized]
	public static bool QestSysCon;

	[NonSerialized]
	public static bool FPSCon;

	[NonSerialized]
	public static int MonsterKilled;

	[NonSerialized]
	public static int MonsterRev;

	[NonSerialized]
	public static int LastTakenItem;

	[NonSerialized]
	public static int CurrentWeaponType;

	[NonSerialized]
	public static int SwitchedWaponFlag;

	[NonSerialized]
	public static int BulletsInMagazine;

	[NonSerialized]
	public static float AttackSpeed;

	[NonSerialized]
	public static int BulletItemID;

	[NonSerialized]
	public static float LocalTimer;

	[NonSerialized]
	public static bool PlayerIsBusy;

	[NonSerialized]
	public static float PlayerAttack;

	[NonSerialized]
	public static int AnimIntFlag;

	[NonSerialized]
	public static string AnimName = string.Empty;

	[NonSerialized]
	public static int AnimationValue;

	[NonSerialized]
	public static bool PlayerCanAttack;

	public virtual void Awake()
	{
		AnimIntFlag = 0;
		PlayerAttack = 0f;
		LastTakenItem = 0;
		CurrentScene = Application.loadedLevelName;
		// FPS mode is detected only by an object with this exact name, anew in each scene.
		FPSCon = false;
		if (GameObject.Find("FPS_Shooting") != null)
		{
			FPSCon = true;
			Debug.Log("Connector: FPS - ok.");
		}
	}

	public virtual void Start()
	{
		if (GameObject.FindWithTag("Player") == null && CurrentScene != UMStats.MMN)
		{
			GeneratePlayer();
		}
		if (GameObject.Find("InventoryUP") != null)
		{
			InventUpCon = true;
			Debug.Log("Connector: Inventory found.");
		}
		if (GameObject.Find("MessageLine") != null)
		{
			MessLineCon = true;
			Debug.Log("Connector: Mess line found.");
		}
		// QestSysCon is set to true no matter what, unlike the two flags above it.
		QestSysCon = true;
	}

	public virtual void Update()
	{
		// Each code is reset to 0 before it acts, so one press is used once. Code 20 heals 25, 21
		// heals 50 and 22 restores 50 mana, and the code itself is passed along as the second
		// argument.
		if (PressedItemInInventory == 20)
		{
			PressedItemInInventory = 0;
			UMHar.Heal(25f, 20);
		}
		if (PressedItemInInventory == 21)
		{
			PressedItemInInventory = 0;
			UMHar.Heal(50f, 21);
		}
		if (PressedItemInInventory == 22)
		{
			PressedItemInInventory = 0;
			UMHar.RestoreMana(50, 22);
		}
	}

	public static void CamInit()
	{
		MainCamera = Camera.main;
	}

	/// <summary>
	/// Order matters here: the ray source is switched to the player, then the player is placed at
	/// the exit of UMStats.UsedWarpDoor, and followers are created last, beside the position of the
	/// Player-tagged object at that moment.
	/// </summary>
	public virtual void GeneratePlayer()
	{
		if (PlayerPrefab != null)
		{
			Player = (GameObject)Instantiate(PlayerPrefab, new Vector3(0f, 0f, 0f), Quaternion.identity);
			CahrCont = (CharacterController)Player.GetComponent(typeof(CharacterController));
		}
		CharacterInteractor.Init(2);
		WarpExitController.PlacePlayer(UMStats.UsedWarpDoor, Player);
		NPCHandler.CreateFollovers();
	}

	public static void NextLevel()
	{
		NPCHandler.CheckFollovers();
	}

	public virtual void Main()
	{
	}
}
