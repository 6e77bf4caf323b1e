/*
 * Runs in-game overlay scripts on a UI object built from Ui and checks the drawn labels, buttons
 * and textures, the time scale, PlayerPrefs and the statics left behind. Tests set UMHar, UMStats
 * and other statics before ScenePlayer.Run, because components read them on their first frames,
 * and reset some afterwards so later tests start alike.
 */
using System;
using Xunit;

/// <summary>In-game screens: message line and boxes, pause and death menus, HUD bars, character menu, bunker upgrades.</summary>
public class OverlayTests
{
	const string Ui = """
		set UMStats.Lang=0
		object UI
		add UI UMStats MainMenuName=Men RamTexture=tex:Frame
		add UI UMLang

		""";

	[Fact]
	public void MessagesAndBoxes()
	{
		// Cleared before the run, since this static would otherwise carry over from an earlier
		// test.
		UMMessageLine.LevelLoad = false;
		string o = ScenePlayer.Run(Ui + """
			scene Bunker
			end
			add UI UMMessageLine
			frames 1
			call UMMessageLine.ShowMsg 1
			frames 1
			gui
			frames 500
			gui
			call UMMessageLine.ShowMsgBox "Found a key"
			frames 1
			print UMStats.CustomPause
			click OK
			frames 1
			print UMStats.CustomPause
			set UMMessageLine.LevelLoad=true
			set UMMessageLine.LevelLoadName=Bunker
			call UMMessageLine.ShowOptBox "Go?"
			frames 1
			click No
			frames 1
			print UMMessageLine.ShowingBox
			call UMMessageLine.ShowOptBox "Rest?"
			frames 1
			click Yes
			frames 1
			print Application.loadedLevelName
			set UMMessageLine.LevelLoad=true
			call UMMessageLine.ShowOptBox "Go?"
			frames 1
			click Yes
			frames 1
			print Application.loadedLevelName
			""");
		// The label is in the first gui and gone after 500 frames, so exactly one match is found.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(o, "label \"Its locked\" 96,918"));
		Assert.Contains("UMStats.CustomPause = true\nUMStats.CustomPause = false", o);
		// No on a level box means a later Yes on another box loads nothing.
		Assert.Contains("UMMessageLine.ShowingBox = false\nApplication.loadedLevelName = \n", o);
		Assert.Contains("Application.loadedLevelName = Bunker", o);
	}

	[Fact]
	public void PauseAndDeathMenus()
	{
		// CurrScore 250 beats TopScore 100, so dying stores 250 under the TopScore key.
		UMHar.PlayerHP = 100; UMHar.CurrScore = 250; UMHar.TopScore = 100;
		string o = ScenePlayer.Run(Ui + """
			scene Men
			end
			add UI InGameMen
			frames 1
			key Escape
			frames 1
			print Time.timeScale
			gui
			click Continue
			frames 2
			print Time.timeScale
			set UMHar.PlayerHP=0
			frames 3
			gui
			call PlayerPrefs.GetFloat TopScore
			click Exit
			frames 1
			print Application.loadedLevelName
			""");
		Assert.Contains("Time.timeScale = 0\ntexture Frame", o);
		Assert.Contains("button \"Continue\"", o);
		Assert.DoesNotContain("Save Game", o);
		Assert.Contains("Time.timeScale = 1", o);
		Assert.Contains("button \"Death\"", o);
		Assert.Contains("PlayerPrefs.GetFloat = 250", o);
		Assert.Contains("Application.loadedLevelName = Men", o);
	}

	[Fact]
	public void CustomPauseHoldsTimeAndLowerScoreIsNotStored()
	{
		// CurrScore 50 is below TopScore 100, so death writes no TopScore key, and CustomPause
		// alone keeps timeScale at 0.
		UMHar.PlayerHP = 0; UMHar.CurrScore = 50; UMHar.TopScore = 100;
		string o = ScenePlayer.Run(Ui + """
			add UI InGameMen
			frames 1
			set UMStats.CustomPause=true
			frames 3
			print Time.timeScale
			gui
			call PlayerPrefs.HasKey TopScore
			""");
		Assert.Contains("Time.timeScale = 0", o);
		Assert.Contains("button \"Death\"", o);
		Assert.Contains("PlayerPrefs.HasKey = false", o);
		UMHar.PlayerHP = 100; UMStats.CustomPause = false;
	}

	static void Stats()
	{
		// Every maximum is 100, so each bar's length is the value as a percent of a full bar.
		UMHar.PlayerMaxHP = UMHar.PlayerMaxMP = UMHar.ExpToNextLevel = UMHar.PlayerMaxFood = UMHar.PlayerMaxWater = 100;
		UMHar.PlayerHP = 50; UMHar.PlayerMP = 25; UMHar.CurrentExp = 10; UMHar.FreeSkillPoints = 1;
		UMHar.PlayerFood = 40; UMHar.PlayerWater = 60; UMHar.CurrScore = 7;
	}

	/// <summary>
	/// Bars has no trailing newline, so the script after it starts with a space and its first line
	/// adds properties to this StatsBars line.
	/// </summary>
	const string Bars = "add UI StatsBars BarTexture=tex:Bar HPLineTexture=tex:HP MPLineTexture=tex:MP XPLineTexture=tex:XP SkillPoints=tex:Skill Score=true";

	[Fact]
	public void BarsPerModeAndRegeneration()
	{
		Stats();
		string o = ScenePlayer.Run(Ui + Bars + """
			 Indicators=HP_MP_Exp
			frames 2
			gui
			set UI.StatsBars.Indicators=HP_Food_Water
			frames 1
			gui
			set UMHar.PlayerHP=50
			frames 50
			print UMHar.PlayerHP
			""");
		// A full bar spans 384 pixels: HP 50 draws 192, MP 25 draws 96 and Exp 10 draws 38.
		Assert.Contains("texture HP 48,17 192x27", o);
		Assert.Contains("texture MP 48,59 96x27\nlabel \"Mana\"", o);
		Assert.Contains("texture Skill", o);
		Assert.Contains("texture XP 48,106 38x27\nlabel \"Exp\"", o);
		// In HP_Food_Water mode the MP and XP textures carry Water 60 (230 pixels) and Food 40
		// (154).
		Assert.Contains("texture MP 48,59 230x27\nlabel \"Water\" 19,54 442x40\nlabel \"Score: 7\"", o);
		Assert.Contains("texture XP 48,106 154x27\nlabel \"Food\"", o);
		// HP set back to 50 rises to 50.2 over 50 frames.
		Assert.Contains("UMHar.PlayerHP = 50.2", o);
	}

	[Fact]
	public void LargeLayoutDrawsSecondBarWithoutLabels()
	{
		Stats();
		string o = ScenePlayer.Run(Ui + Bars + """
			 Indicators=HP_MP_Exp LargeIndicators=true
			frames 2
			gui
			""");
		Assert.Contains("texture MP 250,103 192x58", o);
		Assert.DoesNotContain("label", o);
	}

	[Fact]
	public void CharacterMenu()
	{
		UMStats.Paused = UMStats.CustomPause = Skills.Shown = InGameMen.DeathMenShow = false;
		Skills.PressDelay = 0; ConversationController.ConversationState = 0;
		string o = ScenePlayer.Run(Ui + """
			add UI Skills
			frames 1
			click 115 258
			frames 2
			gui
			print UMStats.CustomPause
			key Escape
			frames 1
			print UMStats.CustomPause
			set ConversationController.ConversationState=1
			frames 1
			gui
			""");
		Assert.Contains("button \"Stats\"", o);
		Assert.Contains("UMStats.CustomPause = true\nUMStats.CustomPause = false", o);
		Assert.DoesNotContain("button \"\"", o);
		ConversationController.ConversationState = 0;
	}

	[Fact]
	public void BunkerUpgrades()
	{
		// All items are cleared, then 10 of item 38 and 12 of item 20 are granted, so the upgrade
		// costs can be counted.
		Array.Clear(UMItems.Item);
		UMItems.Item[38] = 10; UMItems.Item[20] = 12; UMHar.PlayerMaxHP = 100;
		UMQuests.mainQuest_9 = UMQuests.mainQuest_10 = 0; TheBunker.Res_2 = 0;
		string o = ScenePlayer.Run(Ui + """
			add UI UpgradeScr
			frames 1
			set UpgradeScr.f=true
			set UMStats.CustomPause=true
			click 633 200
			frames 1
			click 633 383
			frames 1
			click 633 567
			frames 1
			click 633 567
			frames 1
			gui
			click 633 200
			frames 1
			gui
			click Continue
			frames 1
			print UpgradeScr.f
			print UMStats.CustomPause
			""");
		// Item 38 falls from 10 to 0 and item 20 from 12 to 2 as upgrades are bought; later clicks
		// costing more than is left draw the not-enough labels instead.
		Assert.Equal(1, UMQuests.mainQuest_10);
		Assert.Equal(1, UMQuests.mainQuest_9);
		Assert.Equal(25, TheBunker.Res_2);
		Assert.Equal(0, UMItems.Item[38]);
		Assert.Equal(125f, UMHar.PlayerMaxHP);
		Assert.Equal(2, UMItems.Item[20]);
		Assert.Contains("label \"Not enough of cans of canned food.\"", o);
		Assert.Contains("label \"Not enough of spare parts\"", o);
		// Continue clears f and lifts the CustomPause that the script set by hand.
		Assert.Contains("UpgradeScr.f = false\nUMStats.CustomPause = false", o);
	}
}
