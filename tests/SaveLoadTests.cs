using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Save game, load game, NPCs kept between levels and followers.</summary>
public class SaveLoadTests
{
	// The level "Town": the hero made by Connector at WarpExit with a hand bone, Bob (an NPC) made
	// at BobPoint, a sword held as item 10, and a save point ahead of 2,0,9.
	const string Town = """
		prefab Hero tag=Player
		add Hero CharacterController
		object Hand parent=Hero pos=0.5,1,0
		prefab Sword
		prefab Bob tag=NPC
		add Bob Monster
		scene Town
		object WarpExit pos=5,0,5
		object BobPoint pos=8,0,5
		object InventoryUP
		object MessageLine
		add MessageLine UMMessageLine
		object Manager
		add Manager UMStats MainSceneName=Town MainMenuName=Men
		add Manager UMLang
		add Manager UMItems
		add Manager Connector PlayerPrefab=@Hero
		add Manager NPCHandler NPCPrefabs=@Bob NPCStartPonts=@BobPoint
		add Manager UMSaveLoad
		add Manager WItem PlaceForItem=Hand ItemPrefab=@Sword ItemID=10 ItemType=Sword
		add Manager CharacterInteractor
		add Manager InGameMen InGameSaveOption=true
		object SavePoint tag=SaveGame pos=2,1,11
		add SavePoint BoxCollider
		end

		""";

	// The statics these jobs read, as a new run of the game has them.
	static void Fresh()
	{
		UMHar.ResetHars(); UMHar.LevelsOpened = 0; UMHar.LevelPoints_1 = 0;
		Array.Clear(UMItems.Item); UMQuests.NewGame();
		NPCHandler.CreatedNPC = new GameObject[20]; NPCHandler.NPC_Stats = new int[20]; NPCHandler.Init = false;
		CharacterInteractor.RayObj = null; Connector.FPSCon = false; Connector.PressedItemInInventory = 0;
		UMStats.Paused = false; UMStats.CustomPause = false; UMStats.CutSc = false; UMStats.Lang = 0;
		UMSaveLoad.PlacePlayer = false; UMSaveLoad.LoadInv = false; UMSaveLoad.LoadQuest = false;
	}

	[Fact]
	public void SaveGameButtonAndPauseMenuSave()
	{
		Fresh();
		string o = ScenePlayer.Run(Town + """
			load Town
			frames 2
			set Hero(Clone).Transform.position=2,0,9
			frames 2
			click "Save Game"
			frames 2
			gui
			call PlayerPrefs.GetString SavedSceneName
			call PlayerPrefs.GetFloat PlayerZ
			set Connector.FPSCon=true
			set Connector.BulletsInMagazine=7
			set UMItems.Item[39]=20
			key Escape
			frames 1
			click "Save Game"
			frames 1
			call PlayerPrefs.GetInt Item_39
			""");
		Connector.FPSCon = false;
		// The SaveGame tag sets ItemType 6, so the button saves instead of sending Click.
		Assert.DoesNotContain("Click has no receiver", o);
		Assert.Contains("label \"Game saved\"", o);
		Assert.Contains("PlayerPrefs.GetString = Town", o);
		Assert.Contains("PlayerPrefs.GetFloat = 9", o);
		// The pause menu's save puts the magazine back into item 39 first.
		Assert.Contains("PlayerPrefs.GetInt = 27", o);
	}

	[Fact]
	public void GameSavedInOneRunLoadsInTheNext()
	{
		string prefs = Path.GetTempFileName();
		try
		{
			Fresh();
			ScenePlayer.Run(Town + """
				load Town
				frames 2
				set UMHar.PlayerHP=80
				set UMHar.LevelsOpened=3
				set UMHar.LevelPoints_1=70
				set UMItems.Item[20]=3
				set UMQuests.mainQuest=2
				set Connector.PressedItemInInventory=10
				send Bob(Clone) FollowPlayer true
				set Bob(Clone).Transform.position=3,0,9
				set Hero(Clone).Transform.position=2,0,9
				frames 1
				call UMSaveLoad.SavePlayer
				""", prefs);
			Fresh();
			string o = ScenePlayer.Run(Town + """
				scene Men
				object Menu
				add Menu UMStats MainSceneName=Town MainMenuName=Men
				add Menu UMLang
				add Menu MainMen
				end
				load Men
				frames 2
				click English
				frames 2
				click "Load Game"
				frames 3
				print Application.loadedLevelName
				print UMHar.PlayerHP
				print UMHar.LevelsOpened
				print UMHar.LevelPoints_1
				print UMQuests.mainQuest
				print UMItems.Item[20]
				print Hero(Clone)
				print Sword(Clone)
				print WItem.ItemInRightHand
				print Bob(Clone)
				call Connector.NextLevel
				print NPCHandler.NPC_Stats[0]
				""", prefs);
			Assert.Contains("Application.loadedLevelName = Town", o);
			Assert.Contains("UMHar.PlayerHP = 80", o);
			// Levels are read as the floats they are saved as, and LoadPlayer loads them.
			Assert.Contains("UMHar.LevelsOpened = 3", o);
			Assert.Contains("UMHar.LevelPoints_1 = 70", o);
			Assert.Contains("UMQuests.mainQuest = 2", o);
			Assert.Contains("UMItems.Item[20] = 3", o);
			Assert.Contains("Hero(Clone) = (2.0, 0.0, 9.0) active", o);
			// LoadState reads the item in hand back; FindBones places it at the hand and keeps it held.
			Assert.Contains("Sword(Clone) = (2.5, 1.0, 9.0) active", o);
			Assert.Contains("WItem.ItemInRightHand = 10", o);
			Assert.Contains("Bob(Clone) = (3.0, 0.0, 9.0) active", o);
			Assert.Contains("NPCHandler.NPC_Stats[0] = 1", o);
		}
		finally { File.Delete(prefs); }
	}

	[Fact]
	public void NoSave_NothingToLoad_BunkerLoadAppliesStoredDayOnce()
	{
		Fresh();
		Connector.QestSysCon = true;
		string o = ScenePlayer.Run("""
			load Men
			call PlayerPrefs.SetFloat Res_1 40
			call PlayerPrefs.SetFloat NDay 6
			call TheBunker.LoadRes
			frames 1
			print Application.loadedLevelName
			print TheBunker.Res_1
			print UMQuests.DaysPassed
			call PlayerPrefs.GetFloat NDay
			""");
		Assert.Contains("UMSaveLoad: Loading failed. Nothing to load.", o);
		Assert.Contains("Application.loadedLevelName = Men", o);
		Assert.Contains("TheBunker.Res_1 = 40", o);
		Assert.Contains("UMQuests.DaysPassed = 6", o);
		Assert.Contains("PlayerPrefs.GetFloat = 0", o);
	}

	[Fact]
	public void NpcsKeptAndFollowersMadeBesideHero()
	{
		Fresh();
		string o = ScenePlayer.Run("""
			prefab Hero tag=Player
			add Hero CharacterController
			prefab Bob tag=NPC
			add Bob Monster
			prefab Rex tag=Monster
			add Rex Monster
			prefab Cart
			scene Town
			object WarpExit
			object BobPoint pos=8,0,5
			object RexPoint pos=-8,0,5
			object CartPoint pos=0,0,-8
			object Manager
			add Manager Connector PlayerPrefab=@Hero
			add Manager NPCHandler NPCPrefabs=@Bob|@Rex|@Cart NPCStartPonts=@BobPoint|@RexPoint|@CartPoint
			object Zone pos=0,0,20
			add Zone WarpZone LevelToLoad=Farm
			end
			scene Farm
			object WarpExit pos=20,0,20
			object Manager
			add Manager Connector PlayerPrefab=@Hero
			add Manager NPCHandler NPCPrefabs=@Bob|@Rex
			object Door
			add Door WarpDoor LevelToLoad=Town
			end
			load Town
			frames 2
			print Bob(Clone)
			set Bob(Clone).Transform.position=3,0,4
			call NPCHandler.SaveCharecters
			send Bob(Clone) FollowPlayer true
			set Hero(Clone).Transform.position=0,0,20
			frames 2
			print Bob(Clone)
			print Rex(Clone)
			send Bob(Clone) FollowPlayer false
			send Door Click
			frames 2
			print Bob(Clone)
			call NPCHandler.LoadCharacters
			print Bob(Clone)
			""");
		Assert.Contains("Bob(Clone) = (8.0, 0.0, 5.0) active", o);
		Assert.Contains("Saving character 0 in Town", o);
		// The warp zone hands the follower on: Bob is made beside Farm's WarpExit, Rex is not.
		// The untagged Cart, with no Monster, does not stop the follower check.
		Assert.Contains("Bob(Clone) = (20.5, 0.0, 20.0) active", o);
		Assert.Contains("print: no object Rex(Clone)", o);
		// Back through the door Bob no longer follows: made at BobPoint, then moved where it was saved.
		Assert.Contains("Bob(Clone) = (8.0, 0.0, 5.0) active\nBob(Clone) = (3.0, 0.0, 4.0) active", o);
	}
}
