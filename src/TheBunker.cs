/*
 * Runs the per-scene game flow, switching on Application.loadedLevelName throughout. Start sizes
 * the GUI rectangles from the screen and writes each scene's intro texts into FadeIn's statics.
 * Update polls quest completion and drives the first scene's tutorial messages. OnGUI draws the
 * main menu, level results, sleep screen and episode picker. OnDisable closes out a day by
 * adjusting the static Res_ and Monster_ fields, which LoadRes and SaveRes move to and from
 * PlayerPrefs. Those fields are static, so they carry over from one scene's instance to the next.
 */
using UnityEngine;

[System.Serializable]
public class TheBunker : MonoBehaviour
	{
	
	/// <summary>
	/// Drawn behind the full-game buy button, both on main-menu page 11 and on the episode list
	/// while no episodes are bought.
	/// </summary>
	public Texture2D CoverT;
		
	[System.NonSerialized]
	public static bool TestFullBuy;
		
	/// <summary>
	/// Gives LocalMessege a non-null value; Start replaces it only in Location_1 and Location_2.
	/// </summary>
	public TheBunker()
		{
		this.LocalMessege = string.Empty;
		}

		
	/// <summary>
	/// An instance field, so it starts false in every new component; the guard in Start holds only
	/// for this instance's lifetime.
	/// </summary>
	private bool InitOnse;

	public GameObject AmmoCrate;
	private DoorOpen_Close AmmoCrateMB;
	private GameObject QestObject;
	private bool IsQuestHere;
	private Rect NewGameR;
	private Rect Buttons;
	private GUIStyle LocalGUI;
	private Rect ExitR;
	private string LocalMessege;
	private Rect ZombieR;
	private Rect ZombieQR;
	public Texture2D ZombiePortrait;
	private Rect Zombie1R;
	private Rect ZombieQ1R;
	private Rect DownButtonR;
	public Texture2D Candle;
	private Rect CandleRe;
	private Rect CandleORe;
	private Rect MainObjMessR;
	private Rect ZombieOR;
	private Rect ZombieOQR;
	private Rect BulletR;
	private Rect BulletQR;
	public Texture2D BulletPic;
	/// <summary>
	/// Ammo snapshot taken in Start: item 39 in the inventory plus the rounds in the magazine.
	/// </summary>
	private int BulletsAtStart;
	/// <summary>
	/// Refreshed at the end of every Update with the same sum, so checks earlier in Update see the
	/// previous frame's value.
	/// </summary>
	private int BulletsAtEnd;
	/// <summary>
	/// Set only when BulletsAtEnd exceeds BulletsAtStart, so a net loss of ammo leaves it at 0 and
	/// the result shows " + 0".
	/// </summary>
	private int BulletsPlus;
	private GameObject Alarm;
	private AudioSource AlarmS;
	public Texture2D RedDot;
	private Rect ResaultR;
	private Rect ResaultOveralR;
	public Texture2D BlackDot;
	private Rect ResaultNewMonR;
	private Rect ResaultNewMonMessR;
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so this is 1 to 9. It is shown as "+ n" on
	/// the result and sleep screens and added back to Res_1 in OnDisable.
	/// </summary>
	private int MoreZomb;
	/// <summary>
	/// Nonzero enables the Load button on the main menu.
	/// </summary>
	private int SaveSlot;
	/// <summary>
	/// Page state for the LevelChoise scene: 70 is the episode list, 71 to 74 are the episode
	/// sub-pages, and 100 is set after a level is launched. It is separate from MainMen.MenStat.
	/// </summary>
	private int MenStat;
	private Rect LevelNameR;
	private Rect LevelNameR_1;
	private Rect LevelNameR_2;
	private Rect LevelNameR_3;
	private Rect BuyR;
	private Rect BuyR1;
	private Rect BuyR1T;
	public Texture2D No_ads;
	private bool QuestCo;
	private Rect FullScr;
	/// <summary>
	/// Seconds until the next quest check. It starts at 0, so the first Update checks at once.
	/// </summary>
	private float Timer;
	[System.NonSerialized]
	public static int StaticTimer;
	
	[System.NonSerialized]
	public static string Tutorial_2 = string.Empty;
	[System.NonSerialized]
	public static string Tutorial_3 = string.Empty;
	[System.NonSerialized]
	public static string Tutorial_4 = string.Empty;
		public virtual void Start()
	{
		// The store is initialised only in the "Men" scene, and at most once for this instance.
		if (Application.loadedLevelName == "Men" && !InitOnse)
		{
			Soomla.Store.SoomlaEvents.Init();
			InitOnse = true;
		}

		this.MenStat = 70;
		// GetFloat returns 0 for a missing key, so with no save SaveSlot stays 0 and the Load
		// button is hidden.
		this.SaveSlot = ((int)(PlayerPrefs.GetFloat("SaveSlot")));

		// Rectangles are fractions of the screen size at Start. On 1280x720 this row is (192,
		// 57.6, 896, 93.6). The rows step 0.15 of the height while each is 0.13 tall, so the four
		// rows stack with a small gap.
		this.LevelNameR = new Rect((Screen.width * 0.15f), (Screen.height * 0.08f), (Screen.width * 0.7f), (Screen.height * 0.13f));
		this.LevelNameR_1 = new Rect((Screen.width * 0.15f), (Screen.height * 0.23f), (Screen.width * 0.7f), (Screen.height * 0.13f));
		this.LevelNameR_2 = new Rect((Screen.width * 0.15f), (Screen.height * 0.38f), (Screen.width * 0.7f), (Screen.height * 0.13f));
		this.LevelNameR_3 = new Rect((Screen.width * 0.15f), (Screen.height * 0.53f), (Screen.width * 0.7f), (Screen.height * 0.13f));

	    // Both sides come from Screen.width, so the buy images stay square; at 1280 wide BuyR is
	    // 512x512.
	    this.BuyR = new Rect((Screen.width * 0.30f), (Screen.height * 0.23f), (Screen.width * 0.40f), (Screen.width * 0.40f));
		this.BuyR1 = new Rect((Screen.width * 0.35f), (Screen.height * 0.23f), (Screen.width * 0.30f), (Screen.width * 0.30f));
	    this.BuyR1T = new Rect((Screen.width * 0.10f), (Screen.height * 0.23f), (Screen.width * 0.80f), (Screen.width * 0.30f));
		

		this.DownButtonR = new Rect((Screen.width * 0.2f), (Screen.height * 0.8f), (Screen.width * 0.6f), (Screen.height * 0.1f));
		this.FullScr = new Rect(0, 0, Screen.width, Screen.height);
		this.LevelEnd = false;
		this.QuestCo = false;
		this.Buttons = new Rect((Screen.width * 0.6f), (Screen.height * 0.4f), (Screen.width * 0.3f), (Screen.height * 0.1f));
		this.LocalGUI = UMStats.AMG;
		// Compared with BulletsAtEnd on the Game scene's result screen to show how much ammo was
		// gained.
		this.BulletsAtStart = (UMItems.Item[39] + Connector.BulletsInMagazine);
		if (Application.loadedLevelName == "Sleep")
			{
			this.MoreZomb = Random.Range(1, 10);
			}
		// The first scene resets the kill quest's active flag so that the first kill in Update
		// raises Tutorial_3. It also picks its intro texts by language.
		if (Application.loadedLevelName == "Game")
			{
			FadeIn.DoBu = " ";
			QuestKillMonsters.QestIsActive = false;
			UMSounds.SoundPlay(7);
			this.QestObject = GameObject.Find("Quest");
			if (this.QestObject != null)
				{
				this.IsQuestHere = true;
				}
			else
				{
				this.IsQuestHere = false;
				}
				
			if (UMStats.Lang == 0)
				{
				FadeIn.LBCT = "18 years after the apocalypse";
				}
			if (UMStats.Lang == 1)
				{
				FadeIn.LBCT = "18 год после апокалипсиса";
				}
			if (UMStats.Lang == 0)
				{
				FadeIn.CTex = "You woke up because of the alarm. What\'s going on?";
				}
			if (UMStats.Lang == 1)
				{
				FadeIn.CTex = "Вы проснулись от сигнала тревоги. Что же происходит?";
				}
			}
		else
			{
			// Every scene other than "Game" gets the day counter as its header text.
			FadeIn.LBCT = UMLang.Day + " - " + UMQuests.DaysPassed;
			}
		if (Application.loadedLevelName == "Location_1")
			{
			FadeIn.DoBu = " ";
			this.MoreZomb = Random.Range(1, 10);
			if (UMStats.Lang == 0)
				{
				this.LocalMessege = " any zombies and come back through the ventilation shaft.";
				}
			if (UMStats.Lang == 1)
				{
				this.LocalMessege = " сколько-нибудь зомби и возвращайтесь через вентиляционную шахту.";
				}
			FadeIn.CTex = UMLang.KillT + this.LocalMessege;
			}
		if (Application.loadedLevelName == "Location_2")
			{
			FadeIn.DoBu = " ";
			this.MoreZomb = Random.Range(1, 10);
			if (UMStats.Lang == 0)
				{
				this.LocalMessege = " 10 or more zombies and come back";
				}
			if (UMStats.Lang == 1)
				{
				this.LocalMessege = " больше 10 зомби и возвращайтесь";
				}
			FadeIn.CTex = UMLang.KillT + this.LocalMessege;
			}
		if (Application.loadedLevelName == "Location_3")
			{
			this.MoreZomb = Random.Range(1, 10);
			if (UMStats.Lang == 0)
				{
				FadeIn.CTex = "Find 10 " + UMLang.CansFood;
				}
			if (UMStats.Lang == 1)
				{
				FadeIn.CTex = "Найдите 10 " + UMLang.CansFood;
				}
			}
		if (Application.loadedLevelName == "Location_4")
			{
			this.MoreZomb = Random.Range(1, 10);
			if (UMStats.Lang == 0)
				{
				FadeIn.CTex = "Find 5 spare parts.";
				}
			if (UMStats.Lang == 1)
				{
				FadeIn.CTex = "Найдите 5 запчастей.";
				}
			}
		if (Application.loadedLevelName == "Location_5")
			{
			this.MoreZomb = Random.Range(1, 10);
			if (UMStats.Lang == 0)
				{
				FadeIn.CTex = "Find a way to another part of the city.";
				}
			if (UMStats.Lang == 1)
				{
				FadeIn.CTex = "Найдите путь в другую часть города.";
				}
			// Once item 40 is held, the key object in the scene is switched off, so it cannot be
			// picked up again.
			if (UMItems.CheckItem(40) > 0)
				{
				GameObject.Find("Bronze_key").SetActive(false);
				}
			}
		if (Application.loadedLevelName == "BunkerClean")
			{
			FadeIn.DoBu = " ";
			if (UMQuests.DaysPassed == 0)
				{
				if (UMStats.Lang == 0)
					{
					FadeIn.CTex = "Take ammo from the armory and go upstairs to the front door";
					}
				if (UMStats.Lang == 1)
					{
					FadeIn.CTex = "Возьмите патроны в оружейной и поднимайтесь ко входной двери";
					}
				}
			// After day 0 the three guide texts in the bunker are hidden.
			if (UMQuests.DaysPassed != 0)
				{
				GameObject.Find("FloatingText_1").SetActive(false);
				GameObject.Find("FloatingText_2").SetActive(false);
				GameObject.Find("FloatingText_3").SetActive(false);
				}
			// Hands the current Res_4 to the crate through SendMessage. The cached DoorOpen_Close
			// is read by Update to notice when the bonus is taken.
			this.AmmoCrate.SendMessage("PrizeIn", Res_4);
			this.AmmoCrateMB = this.AmmoCrate.GetComponent<DoorOpen_Close>();
			}
			
		if (Application.loadedLevelName == "Location_3_3")
			{
			// Each boss scene clears its own quest id (15, 16 or 17) on entry.
			UMQuests.SetQuest(15, 0);
			FadeIn.CTex = UMLang.KillT + " " + UMLang.theBoss;
			}
			
		if (Application.loadedLevelName == "Location_4_2")
			{
			UMQuests.SetQuest(16, 0);
			FadeIn.CTex = UMLang.KillT + " " + UMLang.theBoss;
			}
		if (Application.loadedLevelName == "Location_6_1")
			{
			UMQuests.SetQuest(17, 0);
			FadeIn.CTex = UMLang.KillT + " " + UMLang.theBoss;
			}
			
		// The tutorial lines are rebuilt on every Start for the current language; Update shows
		// Tutorial_3 and Tutorial_4 in the "Game" scene.
		if (UMStats.Lang == 0)
			{
			TheBunker.Tutorial_2 = "- Suspicious... Where is my gun?";
			}
		if (UMStats.Lang == 1)
			{
			TheBunker.Tutorial_2 = "- Подозрительно... Где же мой пистолет?";
			}
		if (UMStats.Lang == 0)
			{
			TheBunker.Tutorial_3 = "- Damned creatures. How did you break through? (Quest: Kill the intruders.)";
			}
		if (UMStats.Lang == 1)
			{
			TheBunker.Tutorial_3 = "- Проклятые твари. Как же вы прорвались? (Задание: Убить незванных гостей.)";
			}
		if (UMStats.Lang == 0)
			{
			TheBunker.Tutorial_4 = "- I\'ve run out of ammo. There must be clips somewhere...";
			}
		if (UMStats.Lang == 1)
			{
			TheBunker.Tutorial_4 = "- Закончились патроны. Где-то тут лежали еще обоймы...";
			}
		this.NewGameR = new Rect((Screen.width * 0.65f), (Screen.height * 0.25f), (Screen.width * 0.3f), (Screen.height * 0.1f));
		this.ZombieR = new Rect((Screen.width * 0.1f), (Screen.height * 0.3f), (Screen.width * 0.1f), (Screen.width * 0.1f));
		this.ZombieQR = new Rect((Screen.width * 0.2f), (Screen.height * 0.3f), (Screen.width * 0.1f), (Screen.width * 0.1f));
		this.Zombie1R = new Rect((Screen.width * 0.1f), (Screen.height * 0.55f), (Screen.width * 0.1f), (Screen.width * 0.1f));
		this.ZombieQ1R = new Rect((Screen.width * 0.2f), (Screen.height * 0.55f), (Screen.width * 0.1f), (Screen.width * 0.1f));
			
		this.CandleRe = new Rect((Screen.width * 0.35f), (Screen.height * 0.8f), (Screen.width * 0.1f), (Screen.width * 0.1f));
		this.CandleORe = new Rect((Screen.width * 0.4f), (Screen.height * 0.8f), (Screen.width * 0.1f), (Screen.width * 0.1f));
			
		this.MainObjMessR = new Rect((Screen.width * 0.01f), (Screen.height * 0.64f), (Screen.width * 0.98f), (Screen.width * 0.1f));
			
		this.ZombieOR = new Rect((Screen.width * 0.1f), (Screen.height * 0.8f), (Screen.width * 0.1f), (Screen.width * 0.1f));
		this.ZombieOQR = new Rect((Screen.width * 0.2f), (Screen.height * 0.8f), (Screen.width * 0.1f), (Screen.width * 0.1f));
		this.BulletR = new Rect((Screen.width * 0.3f), (Screen.height * 0.3f), (Screen.width * 0.1f), (Screen.width * 0.1f));
		this.BulletQR = new Rect((Screen.width * 0.4f), (Screen.height * 0.3f), (Screen.width * 0.1f), (Screen.width * 0.1f));
		this.ResaultR = new Rect(0, (Screen.height * 0.3f), (Screen.width), (Screen.width * 0.1f));
		this.ResaultNewMonMessR = new Rect((Screen.width * 0.1f), (Screen.height * 0.47f), (Screen.width), (Screen.height * 0.06f));
		this.ResaultNewMonR = new Rect(0, (Screen.height * 0.55f), (Screen.width), (Screen.width * 0.1f));
		this.ResaultOveralR = new Rect(0, (Screen.height * 0.8f), (Screen.width), (Screen.width * 0.1f));
		// These quest ids are cleared on every scene start, in every scene this component is in.
		UMQuests.SetQuest(11, 0);
		UMQuests.SetQuest(12, 0);
		UMQuests.SetQuest(13, 0);
		UMQuests.SetQuest(14, 0);
		UMQuests.SetQuest(18, 0);
		UMQuests.SetQuest(19, 0);
		UMQuests.SetQuest(20, 0);
		UMQuests.SetQuest(21, 0);
	}
	
	/// <summary>
	/// Per frame: runs the counters, a 5-second throttled quest check that feeds OnGUI's result
	/// panel, and the first scene's tutorial steps.
	/// </summary>
	public virtual void Update()
	{
		if (StaticTimer != 0)
			{
			StaticTimer--;
			}
		if (Application.loadedLevelName == "BunkerClean")
			{
			// Quest 8 serves as a one-shot flag. After day 3, once the fade has finished, the
			// message shows once and quest 8 becomes 1. LevelChoise later uses quest 8 to unlock
			// the Night Walk levels and the candle count.
			if (UMQuests.DaysPassed > 3 && FadeIn.alpha == 0 && UMQuests.CheckQuest(8) == 0)
				{
				UMQuests.SetQuest(8, 1);
				UMMessageLine.ShowMsgBox(UMLang.MessBunc_1);
				}
			// Once the crate's bonus is taken, Res_4 is zeroed so the prize is not offered again
			// today; OnDisable sets it afresh at day's end.
			if (this.AmmoCrateMB.BonusTaken && Res_4 > 0)
				{
				Res_4 = 0;
				}
			}
		// QuestCo keeps the last result between checks. Scenes named in none of the three lists
		// below never set it, so it stays false there.
		if (this.Timer <= 0)
			{
			this.Timer = 5;
			if (Application.loadedLevelName == "Location_1" || Application.loadedLevelName == "Location_2" || Application.loadedLevelName == "Game" || Application.loadedLevelName == "Location_3_3" || Application.loadedLevelName == "Location_4_2" || Application.loadedLevelName == "Location_6_1")
				{
				this.QuestCo = QuestKillMonsters.QuestCheck();
				}
			if (Application.loadedLevelName == "Location_2_1" || Application.loadedLevelName == "Location_3" || Application.loadedLevelName == "Location_3_2" || Application.loadedLevelName == "Location_4" || Application.loadedLevelName == "Location_4_1" || Application.loadedLevelName == "Location_6")
				{
				this.QuestCo = QuestFindItem.QuestCheck();
				}
			if (Application.loadedLevelName == "Location_5")
				{
				this.QuestCo = QuestFindPlace.QuestCheck();
				}
			}
		else
			{
			this.Timer = this.Timer - (Time.deltaTime);
			}
		if (this.LevelEnd)
			{
			FadeIn.LBCT = " ";
			FadeIn.CTex = " ";
			FadeIn.UHea = UMLang.LevelClear;
			}
		if (Application.loadedLevelName == "Game")
			{
			// The tutorial goes in order: mainQuest 0 becomes 1 once the fade is past half; the
			// first kill activates the quest and shows Tutorial_3; running out of ammo sets
			// mainQuest to 5 so Tutorial_4 is shown only once.
			if (UMQuests.mainQuest == 0 && FadeIn.alpha < 0.5f)
				{
				UMQuests.mainQuest = 1;
				UMMessageLine.ShowMsg(100);
				}
			if (QuestKillMonsters.KilledMonsters > 0 && QuestKillMonsters.QestIsActive == false)
				{
				QuestKillMonsters.QestIsActive = true;
				UMMessageLine.ShowMsg(Tutorial_3);
				}
			if (UMQuests.mainQuest != 5 && BulletsAtEnd == 0 && QuestKillMonsters.QestIsActive)
				{
				UMQuests.mainQuest = 5;
				UMMessageLine.ShowMsg(Tutorial_4);
				}
			// The LevelEnd guard makes FadeInOut(1) run once, not every frame after the quest is
			// complete.
			if (QuestKillMonsters.QuestComplited && this.LevelEnd == false)
				{
				this.LevelEnd = true;
				FadeIn.FadeInOut(1);
				}
			}
		BulletsAtEnd = (UMItems.Item[39] + Connector.BulletsInMagazine);
		// Records the day a boss scene was first entered. The zero test keeps the first value, but
		// on day 0 the field stays 0 and is rewritten each frame.
		if (Application.loadedLevelName == "Location_3_3" && Monster_1 == 0)
			{
			Monster_1 = UMQuests.DaysPassed;
			}
		if (Application.loadedLevelName == "Location_4_2" && Monster_2 == 0)
			{
			Monster_2 = UMQuests.DaysPassed;
			}
		if (Application.loadedLevelName == "Location_6_1" && Monster_3 == 0)
			{
			Monster_3 = UMQuests.DaysPassed;
			}
	}
	
	/// <summary>
	/// Draws all screens for the current scene. GUI.depth -1001 puts this GUI above GUI with a
	/// higher depth.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.depth = -1001;
		if (Application.loadedLevelName == "Men")
			{
			if (MainMen.MenStat == 1)
				{
				// A new game resets the resources, loads the scene named by UMStats.MSN, and
				// resets stats, seed and quests in the same click handler.
				if (GUI.Button(this.NewGameR, UMLang.NewGame, this.LocalGUI))
					{
					MainMen.MenStat = 100;
					RersetRes();
					Application.LoadLevel(UMStats.MSN);
					UMStats.ResetItems = true;
					UMHar.ResetHars();
					UMHar.GenLvlSeed();
					UMQuests.NewGame();
					}
				// Loading only restores the Res_ and Monster_ values and the player through
				// LoadRes; no scene is loaded here.
				if (this.SaveSlot != 0 && GUI.Button(MainMen.LoadR, UMLang.LoadGame, this.LocalGUI))
					{
					MainMen.MenStat = 100;
					LoadRes();
					}
				}

			if (MainMen.MenStat == 11)
				{
				// Menu page 11 shows item 0 (full game) or item 1 (no ads). Once an item is owned
				// its button reads "you have it" and does nothing when clicked.
				if (MainMen.ItemInList == 0)
					{
					GUI.DrawTexture(BuyR, CoverT);
					if (MainMen.BuyedEposodes == 0)
						{
						if (GUI.Button(this.BuyR, UMLang.BuyFull, this.LocalGUI))
							{
							BuyIt(1, false);
							}
						}
					else if (GUI.Button(this.BuyR, UMLang.YouHaveIt, this.LocalGUI))
						{
						}
					}
				if (MainMen.ItemInList == 1)
					{
					GUI.DrawTexture(BuyR, No_ads);
					if (MainMen.NoAdsStatus == 0)
						{
						if (GUI.Button(this.BuyR, UMLang.BuyNo_ad, this.LocalGUI))
							{
							BuyIt(2, false);
							}
						}
					else if (GUI.Button(this.BuyR, UMLang.YouHaveIt, this.LocalGUI))
						{
						}
					}
				}
			}
	
			
		// The result panel needs both this instance's throttled quest result and FadeIn's
		// level-end flag, so it can appear up to 5 seconds after the quest is met.
		if (this.QuestCo && FadeIn.LevelEnd)
			{
			GUI.DrawTexture(ResaultR, RedDot);
			FadeIn.CTex = string.Empty;
			GUI.DrawTexture(ZombieR, this.ZombiePortrait);
			GUI.Label(ZombieQR, " - " + PointsCounter.MonsterKilledTotal, UMStats.IMG);
			if (Application.loadedLevelName == "Game")
				{
				if (BulletsAtEnd > BulletsAtStart)
					{
					BulletsPlus = (BulletsAtEnd - BulletsAtStart);
					}
				GUI.DrawTexture(BulletR, BulletPic);
				GUI.Label(BulletQR, " + " + BulletsPlus, UMStats.IMG);
				}
			// Location_1_1, Location_1_2 and the other sub-locations are listed here, but Update's
			// checks never set QuestCo for them.
			if (Application.loadedLevelName == "Location_1" || Application.loadedLevelName == "Location_1_1" || Application.loadedLevelName == "Location_1_2" || Application.loadedLevelName == "Location_2" || Application.loadedLevelName == "Location_2_1" || Application.loadedLevelName == "Location_2_2" || Application.loadedLevelName == "Location_3" || Application.loadedLevelName == "Location_3_1" || Application.loadedLevelName == "Location_3_2" || Application.loadedLevelName == "Location_4" || Application.loadedLevelName == "Location_4_1" || Application.loadedLevelName == "Location_4_2" || Application.loadedLevelName == "Location_5" || Application.loadedLevelName == "Location_5_1" || Application.loadedLevelName == "Location_5_2" || Application.loadedLevelName == "Location_6" || Application.loadedLevelName == "Location_6_1" || Application.loadedLevelName == "Location_6_2")
				{
				GUI.DrawTexture(ResaultNewMonR, RedDot);
				GUI.Label(ResaultNewMonMessR, UMLang.MoreOfThem, UMStats.SWLO);
				GUI.DrawTexture(Zombie1R, this.ZombiePortrait);
				GUI.Label(ZombieQ1R, " + " + this.MoreZomb, UMStats.IMG);
				}
			}
		if (Application.loadedLevelName == "Sleep")
			{
			FadeIn.CTex = string.Empty;
			GUI.DrawTexture(FullScr, BlackDot);
			GUI.DrawTexture(ResaultNewMonR, RedDot);
			GUI.Label(ResaultNewMonMessR, UMLang.MoreOfThem, UMStats.SWLO);
			GUI.DrawTexture(Zombie1R, this.ZombiePortrait);
			GUI.Label(ZombieQ1R, " + " + this.MoreZomb, UMStats.IMG);
			// Continue unpauses, heals 25 and returns to the bunker; leaving Sleep then triggers
			// OnDisable's day increment.
			if (GUI.Button(DownButtonR, UMLang.Continue, UMStats.AMG))
				{
				UMStats.CustomPause = false;
				UMStats.Paused = false;
				UMHar.Heal(25, false);
				Application.LoadLevel("BunkerClean");
				}
			}
		if (Application.loadedLevelName == "LevelChoise")
			{
			// On day 0 an empty Res_1 is shown as 100, matching RersetRes' start value.
			if (UMQuests.DaysPassed == 0 && Res_1 == 0)
				{
				Res_1 = 100;
				}
			GUI.DrawTexture(ResaultOveralR, RedDot);
			GUI.DrawTexture(ZombieOR, this.ZombiePortrait);
			GUI.Label(ZombieOQR, "  = " + Res_1, UMStats.IMG);
			if (UMQuests.CheckQuest(8) > 0)
				{
				GUI.DrawTexture(CandleRe, this.Candle);
				GUI.Label(CandleORe, "  = " + UMItems.Item[37], UMStats.IMG);
				}
			// Res_1 of 80 or more shows MainObj; otherwise MainObj1 appears only after quest 8 is
			// set.
			if (Res_1 > 79)
				{
				GUI.Label(MainObjMessR, UMLang.MainObj, UMStats.SWLO);
				}
			else
				{
				if (UMQuests.CheckQuest(8) > 0)
					{
					GUI.Label(MainObjMessR, UMLang.MainObj1, UMStats.SWLO);
					}
				}
			if (MenStat == 70)
				{
				if (GUI.Button(this.LevelNameR, UMLang.SOD, this.LocalGUI))
					{
					MenStat = 71;
					}
				GUI.DrawTexture(LevelNameR, UMStats.RTe);
				if (MainMen.BuyedEposodes > 0)
					{
					if (GUI.Button(this.LevelNameR_1, UMLang.SOD_1, this.LocalGUI))
						{
						MenStat = 72;
						}
					GUI.DrawTexture(LevelNameR_1, UMStats.RTe);
					if (GUI.Button(this.LevelNameR_2, UMLang.SOD_2, this.LocalGUI))
						{
						MenStat = 73;
						}
					GUI.DrawTexture(LevelNameR_2, UMStats.RTe);
					if (GUI.Button(this.LevelNameR_3, UMLang.SOD_3, this.LocalGUI))
						{
						MenStat = 74;
						}
					GUI.DrawTexture(LevelNameR_3, UMStats.RTe);
					}
				if (MainMen.BuyedEposodes == 0)
					{
					GUI.DrawTexture(BuyR1, CoverT);
					if (GUI.Button(this.BuyR1T, UMLang.BuyFull, this.LocalGUI))
						{
						BuyIt(1, false);
						}
					}
				}
			if (MenStat == 71)
				{
				if (GUI.Button(this.LevelNameR, UMLang.TooMany, this.LocalGUI))
					{
					Multilevel.LoadLevel(1);
					MenStat = 100;
					}
				GUI.DrawTexture(LevelNameR, UMStats.RTe);
				if (UMQuests.CheckQuest(8) > 0)
					{
					if (GUI.Button(this.LevelNameR_1, UMLang.NightWalk, this.LocalGUI))
						{
						Multilevel.LoadLevel(10);
						MenStat = 100;
						}
					GUI.DrawTexture(LevelNameR_1, UMStats.RTe);
					}
				}
			// Each episode stays locked while Res_1 is above its threshold: 79 here, 69 for page
			// 73, 49 for page 74. With Res_1 at 75, page 72 is open while 73 and 74 still show the
			// locked label.
			if (MenStat == 72)
				{
				if (Res_1 > 79)
					{
					if (GUI.Button(this.LevelNameR, UMLang.NAStore1, UMStats.SWLO))
						{
						}
					GUI.DrawTexture(LevelNameR, UMStats.RTe);
					}
				else
					{
					if (GUI.Button(this.LevelNameR, UMLang.PostA, this.LocalGUI))
						{
						Multilevel.LoadLevel(2);
						MenStat = 100;
						}
					GUI.DrawTexture(LevelNameR, UMStats.RTe);
					if (UMQuests.CheckQuest(8) > 0)
						{
						if (GUI.Button(this.LevelNameR_1, UMLang.NightWalk, this.LocalGUI))
							{
							Multilevel.LoadLevel(12);
							MenStat = 100;
							}
						GUI.DrawTexture(LevelNameR_1, UMStats.RTe);
						// A boss fight needs at least 20 of item 37 (the count drawn beside the
						// Candle texture); launching it subtracts 20, so the count cannot go
						// negative here.
						if (UMItems.Item[37] > 19)
							{
							GUI.DrawTexture(LevelNameR_2, UMStats.RTe);
							if (GUI.Button(this.LevelNameR_2, UMLang.BossFight, this.LocalGUI))
								{
								Multilevel.LoadLevel(13);
								MenStat = 100;
								UMItems.Item[37] = (UMItems.Item[37] - 20);
								}
							}
						}
					}
				}
			if (MenStat == 73)
				{
				if (Res_1 > 69)
					{
					if (GUI.Button(this.LevelNameR, UMLang.NACon1, UMStats.SWLO))
						{
						}
					GUI.DrawTexture(LevelNameR, UMStats.RTe);
					}
				else
					{
					if (GUI.Button(this.LevelNameR, UMLang.ConS, this.LocalGUI))
						{
						Multilevel.LoadLevel(3);
						MenStat = 100;
						}
					GUI.DrawTexture(LevelNameR, UMStats.RTe);
					// The Military Bunker button needs quest 7 to be nonzero.
					if (UMQuests.CheckQuest(7) != 0)
						{
						if (GUI.Button(this.LevelNameR_1, UMLang.MilitaryBuncer, this.LocalGUI))
							{
							Multilevel.LoadLevel(14);
							MenStat = 100;
							}
						GUI.DrawTexture(LevelNameR_1, UMStats.RTe);
						}
					if (UMItems.Item[37] > 19)
						{
						GUI.DrawTexture(LevelNameR_2, UMStats.RTe);
						if (GUI.Button(this.LevelNameR_2, UMLang.BossFight, this.LocalGUI))
							{
							Multilevel.LoadLevel(15);
							MenStat = 100;
							UMItems.Item[37] = (UMItems.Item[37] - 20);
							}
						}
					}
				}
			if (MenStat == 74)
				{
				if (Res_1 > 49)
					{
					if (GUI.Button(this.LevelNameR, UMLang.NADead1, UMStats.SWLO))
						{
						}
					GUI.DrawTexture(LevelNameR, UMStats.RTe);
					}
				else
					{
					if (GUI.Button(this.LevelNameR, UMLang.DungL, this.LocalGUI))
						{
						Multilevel.LoadLevel(4);
						MenStat = 100;
						}
					GUI.DrawTexture(LevelNameR, UMStats.RTe);
					// Like episodes 72 and 73, the Cemetery and boss buttons sit inside the Res_1 gate (the
					// else above, closed after them).
					if (UMQuests.CheckQuest(6) != 0)
						{
						GUI.DrawTexture(LevelNameR_1, UMStats.RTe);
						if (GUI.Button(this.LevelNameR_1, UMLang.Cemetery, this.LocalGUI))
							{
							Multilevel.LoadLevel(5);
							MenStat = 100;
							}
						}
					if (UMItems.Item[37] > 19)
						{
						GUI.DrawTexture(LevelNameR_2, UMStats.RTe);
						if (GUI.Button(this.LevelNameR_2, UMLang.BossFight, this.LocalGUI))
							{
							Multilevel.LoadLevel(6);
							MenStat = 100;
							UMItems.Item[37] = (UMItems.Item[37] - 20);
							}
						}
					}
				}
			if (MenStat == 71 || MenStat == 72 || MenStat == 73 || MenStat == 74)
				{
				// Escape on any sub-page returns to the episode list.
				if (Input.GetKeyDown(KeyCode.Escape))
					{
					MenStat = 70;
					}
				}
			}
		}
		
		
	/// <summary>
	/// Values are stored as floats and truncated to int. A pending NDay is moved to the
	/// "DaysPassed" key and cleared before UMSaveLoad.LoadPlayer runs.
	/// </summary>
	public static void LoadRes()
		{
		Res_1 = ((int)PlayerPrefs.GetFloat("Res_1"));
		Res_2 = ((int)PlayerPrefs.GetFloat("Res_2"));
		Res_3 = ((int)PlayerPrefs.GetFloat("Res_3"));
		Res_4 = ((int)PlayerPrefs.GetFloat("Res_4"));
		Monster_1 = ((int)PlayerPrefs.GetFloat("Monster_1"));
		Monster_2 = ((int)PlayerPrefs.GetFloat("Monster_2"));
		Monster_3 = ((int)PlayerPrefs.GetFloat("Monster_3"));
		NDay = ((int)PlayerPrefs.GetFloat("NDay"));
		if (NDay > 0)
			{
			PlayerPrefs.SetFloat("DaysPassed", NDay);
			PlayerPrefs.SetFloat("NDay", 0);
			}
		UMSaveLoad.LoadPlayer();
		}
		
	/// <summary>
	/// Writes the seven Res_ and Monster_ values, then the player; NDay is only read and cleared,
	/// in LoadRes.
	/// </summary>
	public static void SaveRes()
		{
		PlayerPrefs.SetFloat("Res_1", Res_1);
		PlayerPrefs.SetFloat("Res_2", Res_2);
		PlayerPrefs.SetFloat("Res_3", Res_3);
		PlayerPrefs.SetFloat("Res_4", Res_4);
		PlayerPrefs.SetFloat("Monster_1", Monster_1);
		PlayerPrefs.SetFloat("Monster_2", Monster_2);
		PlayerPrefs.SetFloat("Monster_3", Monster_3);
		UMSaveLoad.SavePlayer();
		}

	/// <summary>
	/// Start-of-game values used by the New Game button; the Monster_ fields are left as they are.
	/// </summary>
	public static void RersetRes()
		{
		Res_1 = 100;
		Res_2 = 0;
		Res_3 = 50;
		Res_4 = 20;
		}
	
	/// <summary>
	/// The count shown beside the zombie portrait in LevelChoise. OnDisable lowers it by the kills
	/// and raises it by MoreZomb, and it gates the episodes.
	/// </summary>
	public static int Res_1;

	/// <summary>
	/// Set in OnDisable to 25 times quest 9's value after each location or sleep day.
	/// </summary>
	public static int Res_2;

	public static int Res_3;

	/// <summary>
	/// The ammo crate prize in the bunker: zeroed once taken, 20 after the first scene, and 20 plus
	/// 10 per level of quest 10 after other days.
	/// </summary>
	public static int Res_4;
	
	/// <summary>
	/// Day on which each boss scene (Location_3_3, 4_2, 6_1) was first entered; 0 means none yet.
	/// </summary>
	public static int Monster_1;
	
	public static int Monster_2;
	
	public static int Monster_3;

	public static int NDay;
	
	public static int MissionTaken;
	
	/// <summary>
	/// Set only in the "Game" scene. While true, Update blanks the FadeIn texts every frame and
	/// shows the level-clear header.
	/// </summary>
	private bool LevelEnd;

	/// <summary>
	/// Runs when the component is disabled, for example when its scene is unloaded, and settles the
	/// day. Example: Res_1 100, 30 kills and MoreZomb 4 give 100 - 30 + 4 = 74.
	/// </summary>
	public virtual void OnDisable()
	{
		if (Application.loadedLevelName == "Sleep" || Application.loadedLevelName == "Location_1" || Application.loadedLevelName == "Location_1_1" || Application.loadedLevelName == "Location_1_2" || Application.loadedLevelName == "Location_2" || Application.loadedLevelName == "Location_2_1" || Application.loadedLevelName == "Location_2_2" || Application.loadedLevelName == "Location_3" || Application.loadedLevelName == "Location_3_1" || Application.loadedLevelName == "Location_3_2" || Application.loadedLevelName == "Location_4" || Application.loadedLevelName == "Location_4_1" || Application.loadedLevelName == "Location_4_2" || Application.loadedLevelName == "Location_5" || Application.loadedLevelName == "Location_5_1" || Application.loadedLevelName == "Location_5_2" || Application.loadedLevelName == "Location_6" || Application.loadedLevelName == "Location_6_1" || Application.loadedLevelName == "Location_6_2")
			{
			// Sleep and every location count as one passed day; the bunker and the menus do not.
			UMQuests.DaysPassed = UMQuests.DaysPassed + 1;
			// For example, quest 10 at 2 gives 20 + 20 = 40 for tomorrow's crate.
			Res_4 = (20 + (10 * UMQuests.CheckQuest(10)));
			Res_2 = (25 * UMQuests.CheckQuest(9));
			}
		// Location_2 is absent from the list below, so there kills are subtracted only if the kill
		// quest was completed. Sleep advances the day without touching Res_1.
		if (Application.loadedLevelName == "Location_2" && QuestKillMonsters.QuestComplited)
			{
			Res_1 = ((Res_1 - PointsCounter.MonsterKilledTotal) + this.MoreZomb);
			}
		if (Application.loadedLevelName == "Location_1" || Application.loadedLevelName == "Location_1_1" || Application.loadedLevelName == "Location_1_2" || Application.loadedLevelName == "Location_2_1" || Application.loadedLevelName == "Location_2_2" || Application.loadedLevelName == "Location_3" || Application.loadedLevelName == "Location_3_1" || Application.loadedLevelName == "Location_3_2" || Application.loadedLevelName == "Location_4" || Application.loadedLevelName == "Location_4_1" || Application.loadedLevelName == "Location_4_2" || Application.loadedLevelName == "Location_5" || Application.loadedLevelName == "Location_5_1" || Application.loadedLevelName == "Location_5_2" || Application.loadedLevelName == "Location_6" || Application.loadedLevelName == "Location_6_1" || Application.loadedLevelName == "Location_6_2")
			{
			Res_1 = ((Res_1 - PointsCounter.MonsterKilledTotal) + this.MoreZomb);
			}
		if (Application.loadedLevelName == "Game")
			{
			Res_4 = 20;
			}
		}
		
	/// <summary>
	/// With item 1 and Test true, only the local test flags are set and no store call is made. With
	/// Test false, item 1 or 2 goes to the store's purchase call; every call in this class passes
	/// false.
	/// </summary>
	public static void BuyIt(int ItemNo, bool Test)
		{
			bool b = true;
			if (ItemNo == 1 && Test == b)
				{
				PurchasesCheck.Test = true;
				TheBunker.TestFullBuy = true;
				}
			if (ItemNo == 1 && Test == false)
				{
				Soomla.Store.SoomlaEvents.BuyChapterOne();
				}
			if (ItemNo == 2 && Test == false)
				{
				Soomla.Store.SoomlaEvents.BuyNoAds();
				}
			}
		
	}
