/*
 * Drives the menu scenes through ScenePlayer scripts and checks the drawn buttons, printed values,
 * PlayerPrefs keys and static fields left behind. Each test builds its scenes from MenObjects or
 * Store, loads them, advances frames, clicks or presses keys and asserts on the output text.
 * Statics such as UMStats.Lang, MainMen fields, the paid status and Engine.QuitRequested carry
 * over between runs, so scripts first set the values they rely on.
 */
using UnityEngine;
using Xunit;

/// <summary>Menus: language, options, store and purchases, ads, new game, the coins and menu kit.</summary>
public class MenuTests
{
	// The menu scene's objects, and the menu scene; extra lines go after it.
	const string MenObjects = """
		object Menu
		add Menu UMStats MainSceneName=Game MainMenuName=Men ItemsInStore=1
		add Menu UMLang
		add Menu MainMen ShowTopScore=true

		""";
	/// <summary>
	/// Wraps MenObjects in a scene named Men so a script can load it; Store instead appends the
	/// Bunker object to MenObjects before closing the same scene.
	/// </summary>
	const string Men = "scene Men\n" + MenObjects + "end\n";

	[Fact]
	public void LanguageQuestionRussianRememberedAndMainList()
	{
		// Lang is reset to 0 before each load so the stored LangPicked, not a leftover static,
		// decides the language on the second start; TopScore 42 is stored first to feed the Score
		// button.
		string output = ScenePlayer.Run(Men + """
			set UMStats.Lang=0
			call PlayerPrefs.SetFloat TopScore 42
			load Men
			frames 2
			gui
			click Русский
			frames 2
			gui
			call PlayerPrefs.GetFloat LangPicked
			click Загрузить
			frames 1
			print MainMen.MenStat
			set UMStats.Lang=0
			load Men
			set UMStats.USL=false
			frames 2
			print UMStats.Lang
			gui
			key Escape
			frames 1
			print Application.loadedLevelName
			""");
		Assert.Contains("button \"Language\"", output);
		Assert.Contains("button \"Score:42\"", output);
		Assert.Contains("button \"Новая Игра\" 1248,270", output);
		Assert.Contains("button \"Загрузить\" 1248,432", output);
		// Exit sits at y 918 while Load is listed and at 756 on the second start, where the
		// shorter list moves it up.
		Assert.Contains("button \"Выход\" 1248,918", output);
		// LangPicked 2 is what clicking Русский stores, and the second start reads it back instead
		// of asking.
		Assert.Contains("PlayerPrefs.GetFloat = 2\n", output);
		Assert.Contains("MainMen.MenStat = 1\n", output);
		// The next start: no question, Russian again, Start Game without save/load.
		Assert.Contains("UMStats.Lang = 1\n", output);
		Assert.Contains("button \"Начать Игру\" 1248,270", output);
		Assert.Contains("button \"Выход\" 1248,756", output);
		// Escape quits: the host stops before the last print.
		Assert.True(Engine.QuitRequested);
		Assert.DoesNotContain("loadedLevelName", output);
	}

	[Fact]
	public void OptionsCycleValuesAndEscapeSavesSensWithoutQuitting()
	{
		// LangPicked is stored as 1 first, so the menu skips the language question and Options can
		// be clicked at once.
		string output = ScenePlayer.Run(Men + """
			set UMStats.Lang=0
			call PlayerPrefs.SetFloat LangPicked 1
			load Men
			frames 2
			click Options
			frames 2
			click Normal
			frames 2
			click Fast
			frames 2
			gui
			click Slow
			frames 2
			click English
			frames 2
			gui
			click Норм
			frames 2
			key Escape
			frames 1
			key Escape
			frames 1
			print MainMen.MenStat
			call PlayerPrefs.GetFloat Sens
			call PlayerPrefs.GetFloat LangPicked
			""");
		// Each click moves the speed button one step: Normal shows Fast, Fast shows Slow, Slow
		// shows Normal again; after English becomes Русский it reads Норм, and one more click
		// leaves Fast.
		Assert.Contains("button \"Slow\" 768,378", output);
		Assert.Contains("button \"Норм\" 768,378", output);
		Assert.Contains("button \"Русский\" 768,270", output);
		// Escape left Options on Fast (1) and Russian (LangPicked 2); the next Escape,
		// within PressDelay, does not quit.
		Assert.False(Engine.QuitRequested);
		Assert.Contains("MainMen.MenStat = 1\nPlayerPrefs.GetFloat = 1\nPlayerPrefs.GetFloat = 2\n", output);
	}

	// The store with TheBunker's offers and PurchasesCheck, and the level choice.
	const string Store = "scene Men\n" + MenObjects + """
		object Bunker
		add Bunker TheBunker CoverT=tex:Cover No_ads=tex:NoAds
		add Bunker PurchasesCheck
		end
		scene LevelChoise
		object Menu
		add Menu UMStats
		add Menu UMLang
		object Bunker
		add Bunker TheBunker
		end
		set UMStats.Lang=0
		set MainMen.ItemInList=0
		set UMQuests.DaysPassed=0
		set TheBunker.Res_1=0
		call PlayerPrefs.SetFloat LangPicked 1
		load Men
		frames 2
		click Store
		frames 2

		""";

	[Fact]
	public void StorePagesPurchasesStayUnpaidAndEpisodesOffered()
	{
		string output = ScenePlayer.Run(Store + """
			gui
			click "Buy the full version of the game."
			frames 1
			click >
			frames 1
			click >
			frames 1
			print MainMen.ItemInList
			gui
			click "Ad free version"
			frames 1
			click <
			frames 1
			click <
			frames 1
			print MainMen.ItemInList
			click Back
			frames 2
			print MainMen.MenStat
			dt 1
			frames 6
			call PlayerPrefs.HasKey NoAdsStatus
			call PlayerPrefs.GetFloat BuyedEposodes
			dt 0.02
			load LevelChoise
			frames 2
			gui
			""");
		Assert.Contains("texture Cover 576,248", output);
		Assert.Contains("texture NoAds 576,248", output);
		Assert.Contains("[log] Store: purchase of chapter one started", output);
		Assert.Contains("[log] Store: purchase of no ads started", output);
		// Two clicks on > stop at 1 and two on < stop at 0, so the page index stays between the
		// two offers.
		Assert.Contains("MainMen.ItemInList = 1\n", output);
		Assert.DoesNotContain("MainMen.ItemInList = 2", output);
		Assert.Contains("MainMen.ItemInList = 0\n", output);
		Assert.Contains("MainMen.MenStat = 1\n", output);
		// After six one-second frames a NoAdsStatus key exists in PlayerPrefs, yet with nothing
		// paid BuyedEposodes reads 0 and MainMen.NoAdsStatus stays 0.
		Assert.Contains("PlayerPrefs.HasKey = true\n", output);
		Assert.Contains("PlayerPrefs.GetFloat = 0\n", output);
		Assert.Equal(0, MainMen.NoAdsStatus);
		// Level choice: the first episode, the buy offer in place of the others.
		Assert.Contains("button \"City of the dead\"", output);
		Assert.Contains("button \"Buy the full version of the game.\" 192,248", output);
		Assert.DoesNotContain("button \"Restless shadows\"", output);
		Assert.DoesNotContain("You already have this item", output);
	}

	[Fact]
	public void PaidStatusFromBillingShowsOwnedItemAndOpensEpisodes()
	{
		// SetPaid(1, 1) makes the billing events report both items as paid; the finally block sets
		// them back and clears MainMen's static NoAdsStatus and BuyedEposodes so they do not carry
		// into later tests.
		Soomla.Store.SoomlaEvents.SetPaid(1, 1);
		try
		{
			string output = ScenePlayer.Run(Store + """
				dt 1
				frames 6
				dt 0.02
				frames 1
				gui
				load LevelChoise
				frames 2
				gui
				""");
			// With no-ads owned this button takes the place of the offer texture, and
			// BuyedEposodes 1 swaps the buy offer for the episode buttons.
			Assert.Contains("button \"You already have this item\" 576,248", output);
			Assert.Equal(1f, PlayerPrefs.GetFloat("BuyedEposodes"));
			Assert.Equal(1, MainMen.NoAdsStatus);
			Assert.Contains("button \"City of the dead\"", output);
			Assert.DoesNotContain("Buy the full version", output);
			Assert.Contains("button \"Restless shadows\"", output);
			Assert.Contains("button \"Path of the Dead\"", output);
		}
		finally { Soomla.Store.SoomlaEvents.SetPaid(0, 0); MainMen.NoAdsStatus = 0; MainMen.BuyedEposodes = 0; }
	}

	[Fact]
	public void AdsSetUpAndShownOnlyOnRollOver50WithoutNoAds()
	{
		// Each load is followed by setting the random seed before the first frame, which fixes
		// that frame's roll; NoAdsStatus 1 on the first load keeps Cached false.
		string output = ScenePlayer.Run("""
			scene Level
			object Ads
			add Ads AdBuddiz
			end
			set AdBuddizBinding.PublisherKey=""
			set AdBuddizBinding.Cached=false
			set MainMen.NoAdsStatus=1
			load Level
			set UnityEngine.Random.seed=13
			frames 1
			print AdBuddizBinding.Cached
			set MainMen.NoAdsStatus=0
			load Level
			set UnityEngine.Random.seed=57
			frames 1
			print AdBuddizBinding.Cached
			load Level
			set UnityEngine.Random.seed=13
			frames 1
			""");
		// No-ads: nothing; then set up, a roll of 50 shows none, a roll of 51 shows one.
		Assert.Contains("AdBuddizBinding.Cached = false\nAdBuddizBinding.Cached = true\n[log] Ad: shown\n", output);
		// The empty PublisherKey set before loading ends up as this default value once set-up has
		// run.
		Assert.Equal("YOUR_ADBUDDIZ_PUBLISHER_KEY", AdBuddizBinding.PublisherKey);
	}

	[Fact]
	public void NewGameResetsItemsStatsSeedQuestsAndResources()
	{
		// Each static is first moved off its new-game value, so every assert below shows that New
		// Game reset it.
		string output = ScenePlayer.Run("""
			scene Men
			object Menu
			add Menu UMStats MainSceneName=Game MainMenuName=Men
			add Menu UMLang
			add Menu MainMen
			object Bunker
			add Bunker TheBunker
			end
			scene Game
			object Items
			add Items UMItems
			end
			set UMStats.Lang=0
			set UMItems.Item[20]=5
			set UMItems.VisitedLocations[3]=1
			set WItem.ItemInRightHand=7
			set UMHar.PlayerHP=10
			set UMHar.CurrScore=300
			set UMQuests.mainQuest=3
			set UMQuests.DaysPassed=5
			set TheBunker.Res_1=7
			set TheBunker.Res_3=1
			call PlayerPrefs.SetFloat LangPicked 1
			load Men
			frames 2
			click "New Game"
			frames 2
			print Application.loadedLevelName
			call PlayerPrefs.HasKey LevelSeed
			""");
		Assert.Contains("Application.loadedLevelName = Game\nPlayerPrefs.HasKey = true\n", output);
		Assert.Equal(0, UMItems.Item[20]);
		Assert.Equal(0, UMItems.VisitedLocations[3]);
		Assert.Equal(0, WItem.ItemInRightHand);
		Assert.Equal(100f, UMHar.PlayerHP);
		Assert.Equal(0, UMHar.CurrScore);
		Assert.Equal(0, UMQuests.mainQuest);
		Assert.Equal(0, UMQuests.DaysPassed);
		// Resources restart at fixed values whatever they held: Res_1 goes from 7 to 100 and Res_3
		// from 1 to 50.
		Assert.Equal(new[] { 100, 0, 50, 20 }, new[] { TheBunker.Res_1, TheBunker.Res_2, TheBunker.Res_3, TheBunker.Res_4 });
	}

	[Fact]
	public void CoinsStarsMenuButtonsTipsLanguage()
	{
		// LevelScore_2 starts at 70: EndLevel raises it to 85 and leaves it there on 60, so only a
		// higher score is kept; with 70 stored, S3, listed for the third star at 90 points, is
		// hidden.
		string o = ScenePlayer.Run("""
			set Stat.BackTimer=0
			set Stat.AP1=0
			call PlayerPrefs.SetFloat CoinsTotal 100
			call PlayerPrefs.SetInt LevelScore_2 70
			scene M
			object Menu
			add Menu Stat BackAndExit=true
			add Menu ChoiseLang
			add Menu CoinsHandler Ramka=tex:Frame CoinPic=tex:Coin "CantBuyUpgradeText=No coins|Нет монет"
			object En
			add En UniButton ButtonName=English AppearIfMenuStatus=-9999 MenuStatusIfPressed=-9997 ButtonWidth=0.3 ButtonHigh=0.1
			object Play
			add Play UniButton ButtonName=Play AppearIfMenuStatus=0 MenuStatusIfPressed=3 AdditionalParameter=7 ButtonWidth=0.3 ButtonHigh=0.1 InsertButtonWidth=0.35
			object Tip
			add Tip UniTip TipText=Hint TipWidth=0.4 TipHigh=0.05 InsertTipHigh=0.8
			object S2
			object S3
			object Stars
			add Stars Stars ShowOnQuest=2 PoitsForStars=50,70,90 a=@S2|@S2|@S3
			end
			load M
			frames 6
			print Stat.MenState
			print S3
			click English
			frames 100
			gui
			click Hint
			frames 2
			click Play
			frames 1
			print Stat.AP1
			call CoinsHandler.GiveCoin 50
			call CoinsHandler.TakeCoin 500
			call CoinsHandler.BuyItem 3 40
			call CoinsHandler.BuyItem 3 1000
			print UMMessageLine.textStreeng
			call CoinsHandler.SellItem 3
			call CoinsHandler.GiveAltCoin 5
			set CoinsHandler.CurScore=85
			call CoinsHandler.EndLevel 2
			set CoinsHandler.CurScore=60
			call CoinsHandler.EndLevel 2
			frames 1
			call CoinsHandler.UpgradeScr Up 200 tex:P null 5 Buy Short
			gui
			click 1440 907
			call CoinsHandler.UpgradeScr Up 50 tex:P null 5 Buy Short
			load M
			frames 1
			print CoinsHandler.CoinsTotal
			print CoinsHandler.Item
			print CoinsHandler.LevelScore[2]
			print Stat.MenState
			set Stat.MenState=3
			key Escape
			frames 11
			print Stat.MenState
			key Escape
			frames 1
			""");
		// MenState starts at -9999, the state the English button shows in, since no LangChosenSet
		// is stored; once English stores 2, reloading M starts at 0.
		Assert.Contains("Stat.MenState = -9999", o);
		Assert.Contains("S3 = (0.0, 0.0, 0.0) inactive", o);
		Assert.Contains("label \"100\" 1478,54 384x96", o);
		Assert.Contains("button \"Hint\" 0,864 768x96", o);
		// ButtonWidth 0.3 and ButtonHigh 0.1 of a 1920x1080 screen give the 576x108 size.
		Assert.Contains("button \"Play\" 500,0 576x108", o);
		// Pressing Play copies its AdditionalParameter 7 into Stat.AP1, which the script zeroed
		// first.
		Assert.Contains("Stat.AP1 = 7", o);
		Assert.Contains("UMMessageLine.textStreeng = No coins", o);
		Assert.Contains("label \"Short\" 1152,864", o);
		Assert.Contains("CoinsHandler.CoinsTotal = 60", o);
		Assert.Contains("CoinsHandler.Item = 0|0|0|0|0|1|0|0|0|0", o);
		Assert.Contains("CoinsHandler.LevelScore[2] = 85", o);
		// From state 3 one Escape returns to 0 within the eleven frames; the next Escape at 0,
		// with BackAndExit set, requests the quit.
		Assert.Contains("Stat.MenState = 0\nStat.MenState = 0", o);
		Assert.True(Engine.QuitRequested);
		Assert.Equal(5, CoinsHandler.AlterCoinsTotal);
		Assert.Equal(2, PlayerPrefs.GetInt("LangChosenSet"));
	}

	// UniButton shows at, above or below its state by its flags; Escape leaves states below -1 alone.
	[Fact]
	public void ButtonRangesAndEscapeIgnoredBelowMinusOne()
	{
		// At MenState 5 More shows because it may stay above its state 3 while Less does not; at
		// -9999 Less shows and Escape changes nothing. Always is drawn in both guis, so splitting
		// gives 3 pieces for its two matches and 2 for the single Less.
		string o = ScenePlayer.Run("""
			set Stat.BackTimer=0
			object M
			add M Stat BackAndExit=true
			object A
			add A UniButton ButtonName=More AppearIfMenuStatus=3 DoNotDisappearIfMore=true ButtonWidth=0.1 ButtonHigh=0.1
			object B
			add B UniButton ButtonName=Less AppearIfMenuStatus=3 DoNotDisappearIfLess=true ButtonWidth=0.1 ButtonHigh=0.1
			object C
			add C UniButton ButtonName=Always DoNotDisappearIfMore=true DoNotDisappearIfLess=true ButtonWidth=0.1 ButtonHigh=0.1
			set Stat.MenState=5
			frames 7
			gui
			set Stat.MenState=-9999
			key Escape
			frames 1
			print Stat.MenState
			gui
			""");
		Assert.Contains("button \"More\"", o);
		Assert.Equal(2, o.Split("\"Less\"").Length);
		Assert.Equal(3, o.Split("\"Always\"").Length);
		Assert.Contains("Stat.MenState = -9999", o);
		Assert.False(Engine.QuitRequested);
	}
}
