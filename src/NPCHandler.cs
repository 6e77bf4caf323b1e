/*
 * Spawns, saves, restores and carries over NPCs kept in parallel arrays of slots. One index names
 * the same character in the prefab, start-point, created-object, stat and coordinate arrays and in
 * the PlayerPrefs keys. Start creates each missing NPC at its start point. SaveCharecters writes
 * position, level name and, for NPC or Monster tags, a Monster stat, and LoadCharacters restores
 * these on the saved level. CheckFollovers records stats before a level change, and
 * CreateFollovers, called after a player spawns, recreates the slots marked 1 beside the player.
 */
using System;
using UnityEngine;

[Serializable]
public class NPCHandler : MonoBehaviour
{
	public GameObject[] NPCPrefabs = new GameObject[20];

	[NonSerialized]
	public static GameObject[] NPCPrefabsS;

	public GameObject[] NPCStartPonts = new GameObject[20];

	/// <summary>
	/// This array is static, so it outlives scene loads; destroyed objects compare equal to null in
	/// Unity, which lets Start and CreateFollovers fill the slot again.
	/// </summary>
	[NonSerialized]
	public static GameObject[] CreatedNPC = new GameObject[20];

	[NonSerialized]
	public static int ArrSize;

	[NonSerialized]
	public static int ArrInUse;

	[NonSerialized]
	public static int[] NPC_Stats = new int[20];

	[NonSerialized]
	public static bool Init;

	[NonSerialized]
	public static float[] NPC_X;

	[NonSerialized]
	public static float[] NPC_Y;

	[NonSerialized]
	public static float[] NPC_Z;

	[NonSerialized]
	public static Transform NearPlayer;

	public virtual void Awake()
	{
		NPCPrefabsS = NPCPrefabs;
	}

	public virtual void Start()
	{
		// The coordinate arrays are allocated once per run and sized to the prefab list, while
		// CreatedNPC and NPC_Stats stay fixed at 20 entries.
		if (!Init)
		{
			NPC_X = new float[NPCPrefabsS.Length];
			NPC_Y = new float[NPCPrefabsS.Length];
			NPC_Z = new float[NPCPrefabsS.Length];
			Init = true;
		}
		ArrSize = NPCPrefabsS.Length - 1;
		ArrInUse = ArrSize;
		// Every loop here counts down from the last slot to 0, using the shared statics ArrSize
		// and ArrInUse as its counter.
		while (ArrInUse != -1)
		{
			if (NPCPrefabsS[ArrInUse] != null && NPCStartPonts[ArrInUse] != null && CreatedNPC[ArrInUse] == null)
			{
				CreatedNPC[ArrInUse] = (GameObject)Instantiate(NPCPrefabsS[ArrInUse], NPCStartPonts[ArrInUse].transform.position, Quaternion.Euler(0f, 90f, 0f));
			}
			ArrInUse--;
		}
	}

	public static void SaveCharecters()
	{
		ArrSize = NPCPrefabsS.Length - 1;
		ArrInUse = ArrSize;
		while (ArrInUse != -1)
		{
			if (CreatedNPC[ArrInUse] != null)
			{
				NPC_X[ArrInUse] = CreatedNPC[ArrInUse].transform.position.x;
				NPC_Y[ArrInUse] = CreatedNPC[ArrInUse].transform.position.y;
				NPC_Z[ArrInUse] = CreatedNPC[ArrInUse].transform.position.z;
				// Keys embed the slot number, so slot 3 uses NPC3X, NPC3Y, NPC3Z, NPCOnLvl3 and
				// NPC3Stats.
				PlayerPrefs.SetFloat("NPC" + ArrInUse + "X", NPC_X[ArrInUse]);
				PlayerPrefs.SetFloat("NPC" + ArrInUse + "Y", NPC_Y[ArrInUse]);
				PlayerPrefs.SetFloat("NPC" + ArrInUse + "Z", NPC_Z[ArrInUse]);
				PlayerPrefs.SetString("NPCOnLvl" + ArrInUse, Application.loadedLevelName);
				Debug.Log("Saving character " + ArrInUse + " in " + Application.loadedLevelName);
				if (CreatedNPC[ArrInUse].tag == "NPC" || CreatedNPC[ArrInUse].tag == "Monster")
				{
					NPC_Stats[ArrInUse] = ((Monster)CreatedNPC[ArrInUse].GetComponent(typeof(Monster))).GetStat(1);
					PlayerPrefs.SetInt("NPC" + ArrInUse + "Stats", NPC_Stats[ArrInUse]);
				}
			}
			ArrInUse--;
		}
	}

	public static void LoadCharacters()
	{
		ArrSize = NPCPrefabsS.Length - 1;
		ArrInUse = ArrSize;
		while (ArrInUse != -1)
		{
			// Stats are read for every slot, including those saved on another level, so
			// CreateFollovers can still act on them later.
			NPC_Stats[ArrInUse] = PlayerPrefs.GetInt("NPC" + ArrInUse + "Stats");
			if (PlayerPrefs.GetString("NPCOnLvl" + ArrInUse) == Application.loadedLevelName)
			{
				if (CreatedNPC[ArrInUse] == null)
				{
					// A missing NPC is created at the origin and then moved to its saved position
					// on the next line.
					CreatedNPC[ArrInUse] = (GameObject)Instantiate(NPCPrefabsS[ArrInUse], Vector3.zero, Quaternion.Euler(0f, 90f, 0f));
				}
				CreatedNPC[ArrInUse].transform.position = new Vector3(PlayerPrefs.GetFloat("NPC" + ArrInUse + "X"), PlayerPrefs.GetFloat("NPC" + ArrInUse + "Y"), PlayerPrefs.GetFloat("NPC" + ArrInUse + "Z"));
				if (CreatedNPC[ArrInUse].tag == "NPC" || CreatedNPC[ArrInUse].tag == "Monster")
				{
					NPC_Stats[ArrInUse] = PlayerPrefs.GetInt("NPC" + ArrInUse + "Stats");
					((Monster)CreatedNPC[ArrInUse].GetComponent(typeof(Monster))).SetStat(NPC_Stats[ArrInUse]);
				}
			}
			ArrInUse--;
		}
	}

	public static void CreateFollovers()
	{
		ArrSize = NPCPrefabsS.Length - 1;
		ArrInUse = ArrSize;
		if (GameObject.FindWithTag("Player") != null)
		{
			NearPlayer = GameObject.FindWithTag("Player").transform;
		}
		while (ArrInUse != -1)
		{
			if (NPC_Stats[ArrInUse] == 1 && (NPCPrefabsS[ArrInUse].tag == "NPC" || NPCPrefabsS[ArrInUse].tag == "Monster") && CreatedNPC[ArrInUse] == null)
			{
				// Followers appear half a unit along x from the player, at the player's height.
				CreatedNPC[ArrInUse] = (GameObject)Instantiate(NPCPrefabsS[ArrInUse], new Vector3(NearPlayer.position.x + 0.5f, NearPlayer.position.y, NearPlayer.position.z), Quaternion.Euler(0f, 90f, 0f));
				((Monster)CreatedNPC[ArrInUse].GetComponent(typeof(Monster))).FollowPlayer(true);
			}
			ArrInUse--;
		}
	}

	public static void CheckFollovers()
	{
		ArrSize = NPCPrefabsS.Length - 1;
		ArrInUse = ArrSize;
		while (ArrInUse != -1)
		{
			// As in SaveCharecters, only NPC and Monster tagged objects carry a Monster component.
			if (CreatedNPC[ArrInUse] != null && (CreatedNPC[ArrInUse].tag == "NPC" || CreatedNPC[ArrInUse].tag == "Monster"))
			{
				NPC_Stats[ArrInUse] = ((Monster)CreatedNPC[ArrInUse].GetComponent(typeof(Monster))).GetStat(1);
			}
			ArrInUse--;
		}
	}

	public virtual void Main()
	{
	}
}
