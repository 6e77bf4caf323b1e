/*
 * Plays campaign scenes through ScenePlayer.Run scripts and checks the text transcript each run
 * returns. A script declares scenes with their objects and components, sets static game state,
 * loads a scene and steps frames. It can also click or press keys, and it prints values or the
 * current GUI list. The assertions then look for substrings such as "Name = value" or a label
 * line. FadeIn.LevelEnd, QuestKillMonsters.QuestComplited, UMStats.Lang and the paid episode state
 * are statics that outlive a run, so the constructor, FadeInReset and the finally blocks put them
 * back. One test starts the host as a separate process to get statics that no script has touched.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The campaign and its levels: days and level choice, level flow, warps, player spawn.</summary>
public class CampaignTests
{
	/// <summary>
	/// Prepended to scenes here so each has a Sys object with UMLang and with UMStats, whose
	/// RamTexture is the texture named Frame.
	/// </summary>
	const string Sys = "object Sys\nadd Sys UMStats RamTexture=tex:Frame\nadd Sys UMLang\n";

	// Each test starts in English with no level ending, whatever ran before.
	public CampaignTests() { UMStats.Lang = 0; FadeInReset(); }

	// The level choice with the billing stand-in polled by PurchasesCheck (every 5 s).
	const string Choice = "scene LevelChoise\n" + Sys + """
		add Sys PurchasesCheck
		add Sys Multilevel Level_4name=Dungeon Level_5name=Cemetery Level_6name=Boss3
		add Sys TheBunker ZombiePortrait=tex:Zombie RedDot=tex:Red Candle=tex:Candle CoverT=tex:Cover
		end
		dt 1
		""" + "\n";

	/// <summary>
	/// Follows one day through four steps: the goal caption in Location_1, the results shown once
	/// LevelEnd is set, the changes Sleep makes, and the bonus crate in BunkerClean.
	/// </summary>
	[Fact]
	public void LeavingALocationAddsADayAndSleepHealsIntoTheBunker()
	{
		// The kill quest is marked done and 7 kills are recorded before the level ends, so the
		// results show a label taking 7 off the zombies left, beside a random gain.
		string o = ScenePlayer.Run("scene Location_1\n" + Sys + "add Sys TheBunker ZombiePortrait=tex:Z RedDot=tex:R\nend\n"
			+ "scene Sleep\n" + Sys + "add Sys TheBunker\nend\n"
			+ "scene BunkerClean\n" + Sys + """
			object Crate
			add Crate DoorOpen_Close ItsBonusCrate=true ItemIDToGive=39 Door=Closed
			object FloatingText_1
			object FloatingText_2
			object FloatingText_3
			add Sys TheBunker AmmoCrate=@Crate
			end
			set UMQuests.DaysPassed=3
			set UMQuests.mainQuest_10=2
			set UMQuests.mainQuest_9=1
			set UMQuests.mainQuest_8=1
			set TheBunker.Res_1=60
			set PointsCounter.MonsterKilledTotal=7
			set QuestKillMonsters.QuestComplited=true
			set UMHar.PlayerHP=50
			set UMHar.PlayerMaxHP=100
			set UMItems.Item[39]=0
			object L
			add L UMLang
			frames 1
			load Location_1
			frames 2
			print FadeIn.CTex
			set FadeIn.LevelEnd=true
			frames 1
			gui
			load Sleep
			print UMQuests.DaysPassed
			print TheBunker.Res_4
			print TheBunker.Res_2
			print TheBunker.Res_1
			frames 2
			click Continue
			frames 2
			print UMHar.PlayerHP
			print Application.loadedLevelName
			print Crate.DoorOpen_Close.HowManyItemsToGive
			send Crate Click
			frames 1
			print TheBunker.Res_4
			print UMItems.Item[39]
			""");
		// The script left LevelEnd and QuestComplited true; both are static, so they are cleared
		// before anything else runs.
		FadeInReset();
		Assert.Contains("FadeIn.CTex = Kill any zombies and come back through the ventilation shaft.", o);
		Assert.Contains("label \" - 7\"", o);
		// The gain is random, so it is read back from its label; the pattern takes a single digit.
		int more = int.Parse(Regex.Match(o, "label \" \\+ (\\d)\"").Groups[1].Value);
		// Days go from 3 to 4, and Res_1 is 60 less the 7 kills plus the gain, so a gain of 3
		// gives 56.
		Assert.Contains("UMQuests.DaysPassed = 4\nTheBunker.Res_4 = 40\nTheBunker.Res_2 = 25\nTheBunker.Res_1 = " + (60 - 7 + more), o);
		// HP of 50 out of a 100 maximum becomes 75 after Sleep, Continue leads into BunkerClean,
		// and the bonus crate offers 40 items.
		Assert.Contains("UMHar.PlayerHP = 75\nApplication.loadedLevelName = BunkerClean\nCrate.DoorOpen_Close.HowManyItemsToGive = 40", o);
		// Clicking the crate moves the 40 out of Res_4 into item 39, which started at 0.
		Assert.Contains("TheBunker.Res_4 = 0\nUMItems.Item[39] = 40", o);
	}

	/// <summary>
	/// Runs from the constructor and again after scripts that set either flag, since both are
	/// static and would otherwise carry into the next run.
	/// </summary>
	static void FadeInReset() { FadeIn.LevelEnd = false; QuestKillMonsters.QuestComplited = false; }

	// Episode 4's Cemetery and boss buttons sit inside its zombie gate (below 50 left).
	[Fact]
	public void Episode4CemeteryAndBossOnlyBelow50()
	{
		// The finally block sets the paid state and MainMen.BuyedEposodes back to 0, so later
		// tests see the unpaid game even when an assertion fails.
		Soomla.Store.SoomlaEvents.SetPaid(1, 0);
		try
		{
			// At 60 zombies left the episode shows only its refusal. At 40 it lists Cemetery and
			// Boss fight, and Boss fight takes 20 of item 37 (25 to 5) before loading Boss3.
			string o = ScenePlayer.Run(Choice + """
				set TheBunker.Res_1=60
				set UMQuests.DaysPassed=2
				set UMQuests.mainQuest_6=1
				set UMItems.Item[37]=25
				load LevelChoise
				frames 7
				click "Path of the Dead"
				frames 2
				gui
				set TheBunker.Res_1=40
				frames 1
				gui
				click "Boss fight"
				frames 1
				print UMItems.Item[37]
				print Application.loadedLevelName
				""");
			// IndexOf is case-sensitive, so the lowercase refusal does not match; the slice ends
			// at the first capitalised Dungeon, which the test takes as the start of the open
			// view.
			string closed = o.Substring(0, o.IndexOf("Dungeon"));
			Assert.Contains("You can't get to the dungeon.", closed);
			Assert.DoesNotContain("Cemetery", closed);
			Assert.DoesNotContain("Boss fight", closed);
			Assert.Contains("button \"Cemetery\"", o);
			Assert.Contains("UMItems.Item[37] = 5\nApplication.loadedLevelName = Boss3", o);
		}
		finally { Soomla.Store.SoomlaEvents.SetPaid(0, 0); MainMen.BuyedEposodes = 0; }
	}

	// Paid: episodes 2 and 3 open below 80 and 70 zombies left; Escape goes back to the list.
	[Fact]
	public void EpisodesGatedByZombiesLeft()
	{
		Soomla.Store.SoomlaEvents.SetPaid(1, 0);
		try
		{
			// A Res_1 of 75 is under 80 but not under 70, so one episode lists its level and the
			// other shows its refusal; Escape returns to the list between the two.
			string o = ScenePlayer.Run(Choice + """
				set TheBunker.Res_1=75
				set UMQuests.DaysPassed=2
				load LevelChoise
				frames 7
				click "Restless shadows"
				frames 2
				gui
				key Escape
				frames 2
				click "Industrial waste"
				frames 2
				gui
				""");
			Assert.Contains("button \"Post-apocalyptic shopping\"", o);
			// The refusal is drawn as a button here, not as a label.
			Assert.Contains("button \"You can't get to the construction site.", o);
		}
		finally { Soomla.Store.SoomlaEvents.SetPaid(0, 0); MainMen.BuyedEposodes = 0; }
	}

	// "Game": its quest done fades the level out, then the results show the bullets gained.
	// Location_2 takes its kills off Res_1 only when its kill quest is done.
	[Fact]
	public void GameLevelEndAndLocation2KillRule()
	{
		// Game is the scene whose results screen the first half reads. Location_2 is the scene
		// whose exit changes Res_1 depending on the kill quest.
		string level = "scene Game\n" + Sys + "add Sys UMSounds GameSounds[7]=clip:A\nadd Sys TheBunker BulletPic=tex:B\nend\n"
			+ "scene Location_2\n" + Sys + "add Sys TheBunker\nend\n";
		// Item 39 rises from 0 to 12 after Game starts, and the results show that as + 12.
		// Location_2 is then left with its quest not done, so Res_1 keeps its 60 despite 12 kills.
		string o = ScenePlayer.Run(level + """
			set UMItems.Item[39]=0
			set Connector.BulletsInMagazine=0
			set QuestKillMonsters.QuestComplited=true
			load Game
			frames 1
			set UMItems.Item[39]=12
			frames 1
			print FadeIn.Target
			print FadeIn.UHea
			set FadeIn.LevelEnd=true
			frames 1
			gui
			set TheBunker.Res_1=60
			set PointsCounter.MonsterKilledTotal=12
			set QuestKillMonsters.QuestComplited=false
			load Location_2
			frames 1
			load Game
			print TheBunker.Res_1
			""");
		FadeInReset();
		// The completed quest starts the fade: Target 1 with the Level cleared header.
		Assert.Contains("FadeIn.Target = 1\nFadeIn.UHea = Level cleared", o);
		Assert.Contains("label \" + 12\"", o);
		Assert.Contains("TheBunker.Res_1 = 60", o);
		// Now the quest is done and LevelEnd is set when Location_2 is left, so the 12 kills come
		// off Res_1 along with the random gain.
		o = ScenePlayer.Run(level + """
			set TheBunker.Res_1=60
			set PointsCounter.MonsterKilledTotal=12
			set QuestKillMonsters.QuestComplited=true
			set FadeIn.LevelEnd=true
			load Location_2
			frames 1
			gui
			load Game
			print TheBunker.Res_1
			""");
		FadeInReset();
		int more = int.Parse(Regex.Match(o, "label \" \\+ (\\d)\"").Groups[1].Value);
		// A gain of 4, for example, gives 60 - 12 + 4 = 52.
		Assert.Contains("TheBunker.Res_1 = " + (60 - 12 + more), o);
	}

	/// <summary>
	/// Walks through a level load. Multilevel slot 2 loads Street, whose fade pauses the game and
	/// shows the Day 1 caption over a black screen, and later unpauses it. Continue then leads to
	/// Bunker, where the floating sign is drawn and is hidden once it is behind the camera.
	/// </summary>
	[Fact]
	public void LevelFlow()
	{
		// The captions are static and outlive runs; setting them fixes the text this fade draws,
		// and the host run below starts a new process to avoid them.
		FadeIn.LBCT = "Day 1"; FadeIn.CTex = ""; FadeIn.DoBu = "";
		string o = ScenePlayer.Run("""
			scene Street
			object Fade
			add Fade FadeIn background=tex:Black LevelToLoadAfterFadeout=Bunker
			end
			scene Bunker
			object Cam tag=MainCamera pos=0,1,-10
			add Cam Camera
			object Sign pos=0,1,0
			add Sign Renderer
			add Sign FloatingTxt FloatingTextENG=Shelter
			end
			object Levels
			add Levels UMLang
			add Levels Multilevel Level_2name=Street
			frames 1
			call Multilevel.LoadLevel 2
			frames 100
			print UMStats.Paused
			gui
			frames 100
			print UMStats.Paused
			call FadeIn.FadeInOut 1
			frames 300
			click Continue
			frames 2
			gui
			set Sign.Transform.position=0,1,-20
			frames 2
			print Sign.FloatingTxt.enabled
			gui
			""");
		// The stub screen is 1920 by 1080, so the black texture at 0,0 covers all of it.
		Assert.Contains("UMStats.Paused = true\ntexture Black 0,0 1920x1080\nlabel \"Day 1\"", o);
		Assert.Contains("UMStats.Paused = false", o);
		// The sign's label sits at the screen centre, 960,540. Once the sign moves to z -20,
		// behind the camera at z -10, the last gui adds nothing, while FloatingTxt stays enabled.
		Assert.EndsWith("label \"Shelter\" 960,540 576x108\nSign.FloatingTxt.enabled = true\n", o);
		// In a new run of the host, where no script has set the captions, the inspector's stay.
		var host = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true });
		host.StandardInput.Write("object Fade\nadd Fade FadeIn CentralText=\"Wake up\"\nframes 2\ngui\n");
		host.StandardInput.Close();
		Assert.Contains("label \"Wake up\"", host.StandardOutput.ReadToEnd());
	}

	[Fact]
	public void ZoneLoadsItsLevelAndPlacesThePlayerDoorsPortalTrigger()
	{
		// Street holds two zones. Stepping into ZoneB, whose location is already visited, shows
		// Seen, and stepping into ZoneA loads Yard through entrance 1. Yard then checks the
		// quest-gated door, the numbered warp exit, the portal and the hint trigger.
		string o = ScenePlayer.Run("scene Street\n" + Sys + """
			add Sys UMMessageLine
			add Sys NPCHandler
			object Player tag=Player pos=10,0,0
			object ZoneA
			add ZoneA WarpZone LevelToLoad=Yard EntrNo=1
			object ZoneB pos=20,0,0
			add ZoneB WarpZone LevelToLoad=Yard VisitOnse=true LocationIsVisitedTxt=Seen|S
			end
			scene Yard
			""" + "\n" + Sys + """
			add Sys UMMessageLine
			add Sys NPCHandler
			add Sys TheBunker
			object Player tag=Player pos=50,0,50
			object Gate0 pos=5,0,5
			add Gate0 WarpZone
			object Door
			add Door WarpDoor IfQestComplited=true IdOfQuest=3 QuestState=1 LevelToLoad=Street
			object WarpExit2 pos=2,0,2
			object Portal
			object E1 parent=Portal pos=30,0,30
			object E2 parent=Portal pos=40,0,40
			object X1 parent=Portal pos=35,0,30
			object X2 parent=Portal pos=45,0,40
			add Portal Portal
			object Hint pos=60,0,60
			add Hint Trigger TriggerID=1
			end
			set UMStats.UsedDynamicWarpDoor=-1
			set UMItems.VisitedLocations[1]=1
			set UMQuests.mainQuest_3=0
			set UMQuests.mainQuest=1
			load Street
			frames 2
			set Player.Transform.position=20,0,1
			frames 2
			print UMMessageLine.textStreeng
			set Player.Transform.position=1,0,1
			frames 3
			print Application.loadedLevelName
			print UMStats.UsedWarpDoor
			print Player
			send Door Click
			print UMMessageLine.textStreeng
			call WarpExitController.PlacePlayer 2 @Player
			print Player
			set Player.Transform.position=30,0,31
			frames 1
			print Player
			set Player.Transform.position=40,0,40
			frames 50
			print Player
			set Player.Transform.position=60,0,60.5
			frames 1
			print UMQuests.mainQuest
			print UMMessageLine.textStreeng
			set UMQuests.mainQuest_3=1
			send Door Click
			frames 1
			print Application.loadedLevelName
			""");
		Assert.Contains("UMMessageLine.textStreeng = Seen\n", o);
		// ZoneA's EntrNo of 1 becomes UsedWarpDoor, and the player lands on Gate0 at 5,0,5 instead
		// of Yard's 50,0,50.
		Assert.Contains("Application.loadedLevelName = Yard\nUMStats.UsedWarpDoor = 1\nPlayer = (5.0, 0.0, 5.0)", o);
		// mainQuest_3 is 0, not the door's QuestState of 1, so the door refuses, and PlacePlayer 2
		// uses WarpExit2. Standing at 30,0,31, one unit from E1, moves the player to X1 at
		// 35,0,30, while at E2 the player stays at 40,0,40.
		Assert.Contains("UMMessageLine.textStreeng = I can't leave right now\nPlayer = (2.0, 0.0, 2.0) active\nPlayer = (35.0, 0.0, 30.0) active\nPlayer = (40.0, 0.0, 40.0)", o);
		// The trigger half a unit away moves mainQuest from 1 to 2 and shows its line.
		Assert.Contains("UMQuests.mainQuest = 2\nUMMessageLine.textStreeng = - Suspicious... Where is my gun?", o);
		// With mainQuest_3 set to 1, the same door loads Street.
		Assert.Contains("Application.loadedLevelName = Street", o);
		Assert.DoesNotContain("[error]", o);
	}

	/// <summary>
	/// Location_1 has no player object, so Connector builds one from PlayerPrefab at WarpExit1,
	/// since UsedWarpDoor is 1. The Dog clone, marked in NPC_Stats[0], follows at 7.5,0,3, half a
	/// unit along x.
	/// </summary>
	[Fact]
	public void PlayerMadeFromPrefabAtTheWarpExitWithFollowers()
	{
		string o = ScenePlayer.Run("""
			scene Location_1
			prefab PlayerPrefab tag=Player
			prefab Dog tag=NPC
			add Dog Monster
			object Sys
			add Sys UMStats MainMenuName=Men
			add Sys NPCHandler NPCPrefabs=@Dog
			add Sys Connector PlayerPrefab=@PlayerPrefab
			object FPS_Shooting
			object InventoryUP
			object MessageLine
			object WarpExit1 pos=7,0,3
			end
			scene Men
			prefab PlayerPrefab tag=Player
			object Sys
			add Sys UMStats MainMenuName=Men
			add Sys Connector PlayerPrefab=@PlayerPrefab
			end
			set Connector.FPSCon=false
			set UMStats.UsedWarpDoor=1
			set NPCHandler.NPC_Stats[0]=1
			load Location_1
			frames 1
			print Connector.FPSCon
			print Connector.InventUpCon
			print Connector.MessLineCon
			print "PlayerPrefab(Clone)"
			print CharacterInteractor.RayObj
			print "Dog(Clone)"
			load Men
			frames 1
			print Connector.FPSCon
			call GameObject.FindGameObjectsWithTag Player
			""");
		// NPC_Stats is static; putting slot 0 back keeps the follower out of later runs.
		NPCHandler.NPC_Stats[0] = 0;
		Assert.Contains("Connector.FPSCon = true\nConnector.InventUpCon = true\nConnector.MessLineCon = true", o);
		// RayObj is the new player object, so both lines print the same position.
		Assert.Contains("PlayerPrefab(Clone) = (7.0, 0.0, 3.0) active\nCharacterInteractor.RayObj = (7.0, 0.0, 3.0) active\nDog(Clone) = (7.5, 0.0, 3.0)", o);
		// A scene without FPS_Shooting is not in FPS mode, whatever came before.
		Assert.Contains("Connector.FPSCon = false\nGameObject.FindGameObjectsWithTag = \n", o);
	}
}
