/*
 * Runs combat scenes through ScenePlayer.Run and checks the printed transcript, the GUI list or
 * static game state afterwards. Zed writes a Monster-tagged object with a CharacterController, an
 * Animator and a Monster. KillQuest adds a kill quest, a gate and three monsters. Armory and
 * Unarmed set up a camera, a target and empty hands for the Shooting tests. Health, experience,
 * items, quest states and the monster budget are statics, so each test sets the ones it asserts
 * before running.
 */
using UnityEngine;
using Xunit;

/// <summary>Monsters, spawning, quests, shooting, melee equipment.</summary>
public class CombatTests
{
	/// <summary>
	/// Placed 50 units along x from the monsters the tests put near the origin.
	/// </summary>
	const string Player = "object Player tag=Player pos=50,0,0\n";

	/// <summary>
	/// fields is appended to the add line, so callers set Monster's fields as name=value pairs; an
	/// empty string adds the bare component.
	/// </summary>
	static string Zed(string name, string pos, string fields = "") =>
		$"object {name} tag=Monster pos={pos}\nadd {name} CharacterController\nadd {name} Animator\nadd {name} Monster {fields}\n";

	[Fact]
	public void MonsterSpotsChasesHitsAndDies()
	{
		// The asserted values are absolute, so HP, experience and the monster budget start from
		// known values.
		UMHar.PlayerHP = 100; UMHar.CurrentExp = 0; BasicResMod.MaxMonsters = 0;
		string o = ScenePlayer.Run("""
			object Player tag=Player pos=5.6,0.5,5.6
			add Player CharacterController
			add Player ScriptCleaner
			""" + "\n" + Zed("Zed", "0,0,0", "Agressive=true UsingFieldOfView=true FieldOfView=140 ExpForKill=30") + """
			object Neck parent=Zed pos=0,1.5,0
			add Neck BoxCollider
			object Head tag=Head parent=Neck pos=0,1.8,0
			add Head BoxCollider
			add Head ZombieHead Head=@Neck
			frames 330
			print Zed
			print UMHar.PlayerHP
			set Player.Transform.position=6.8,0.5,6.8
			frames 200
			print UMHar.PlayerHP
			send Head TakeDamage 25
			print Zed.Monster.MonsterHP
			send Zed TakeDamage 50
			frames 2
			print Zed.CharacterController.enabled
			print UMHar.CurrentExp
			print BasicResMod.MaxMonsters
			""");
		// 3.7,0,3.7 is about 2.7 units from the player on the ground plane, 1.9 along each of x
		// and z.
		Assert.Contains("Zed = (3.7, 0.0, 3.7) active", o);
		// The player steps back to within the attack range; the swing under way lands, then the
		// monster closes in and hits again.
		Assert.Contains("UMHar.PlayerHP = 80\nUMHar.PlayerHP = 40", o);
		// The head hit of 25 leaves 50, and the body hit of 50 then kills: the controller is
		// disabled, ExpForKill adds 30 and the budget goes from 0 to 1.
		Assert.Contains("Zed.Monster.MonsterHP = 50", o);
		Assert.Contains("Zed.CharacterController.enabled = false", o);
		Assert.Contains("UMHar.CurrentExp = 30", o);
		Assert.Contains("BasicResMod.MaxMonsters = 1", o);
		Assert.DoesNotContain("[error]", o);
	}

	// A's first three neighbours are A itself, so only a roll of the fourth moves the monster on to D.
	[Fact]
	public void WaypointsTakeTheirNeighbours()
	{
		// Seed 1 fixes the rolls, and the monster ends one unit short of D at z 6, so the fourth
		// slot came up within 3000 frames.
		string o = ScenePlayer.Run(Player + """
			set UnityEngine.Random.seed=1
			object A tag=AdvansedWaypoint
			object AMark parent=A
			object D tag=AdvansedWaypoint pos=0,0,6
			object DMark parent=D
			add A AdvansedWaypoint WaypointToMove_1=@A WaypointToMove_2=@A WaypointToMove_3=@A WaypointToMove_4=@D
			add D AdvansedWaypoint WaypointToMove_1=@D
			""" + "\n" + Zed("Zed", "0,0,0", "WaypointO=@A") + "frames 3000\nprint Zed\n");
		Assert.Contains("Zed = (0.0, 0.0, 5.0) active", o);
		// With no slot set and one other waypoint in the scene, W takes it and starts (hides its mark).
		o = ScenePlayer.Run("object W tag=AdvansedWaypoint\nobject WMark parent=W\nobject V tag=AdvansedWaypoint pos=0,0,5\nadd W AdvansedWaypoint\nframes 1\nprint WMark\n");
		// WMark being inactive after one frame shows that W took V and started.
		Assert.Contains("WMark = (0.0, 0.0, 0.0) inactive", o);
	}

	// Immortality, TotallyPeaceful and DamageRes routing to the car or the player.
	[Fact]
	public void ImmortalPeacefulAndDamageRes()
	{
		UMHar.PlayerHP = 100; UMHar.PlayerCarHP = 100;
		// Imm has MonsterHP 10 and takes 30, yet ends at 1. DamageRes with Car set sends its 15 to
		// PlayerCarHP, and without Car it sends 5 to PlayerHP.
		string o = ScenePlayer.Run(Player + Zed("Imm", "0,0,0", "Immortal=true MonsterHP=10 TotallyPeaceful=true") + """
			object Car
			add Car DamageRes Car=true
			object Hero
			add Hero DamageRes
			frames 2
			send Imm TakeDamage 30
			send Car TakeDamage 15
			send Hero TakeDamage 5
			print Imm.Monster.MonsterHP
			print Imm.Monster.Agressive
			""");
		Assert.Contains("Imm.Monster.MonsterHP = 1", o);
		Assert.Contains("Imm.Monster.Agressive = false", o);
		// 100 less 15 for the car, and below, 100 less 5 for the player.
		Assert.Equal(85, UMHar.PlayerCarHP);
		Assert.Equal(95, UMHar.PlayerHP);
	}

	[Fact]
	public void SpawnerPoolsUnderTheCapAwayFromThePlayer()
	{
		// No monster exists before any frame runs. The spawner, 20 units from the player and so
		// past MinDistance 10, fills the map's cap of 3 at its own position. With the player moved
		// to x 15, 5 units off, the budget set to 20 is unchanged.
		string o = ScenePlayer.Run("""
			prefab Zombie tag=Monster
			object Player tag=Player
			object Map
			add Map BasicResMod MaxMonstersOnThisMap=3
			object Spawner pos=20,0,0
			object Mark parent=Spawner
			add Spawner Respavner Monster=@Zombie Timer=1 MinDistance=10
			call GameObject.FindGameObjectsWithTag Monster
			frames 260
			call GameObject.FindGameObjectsWithTag Monster
			set BasicResMod.MaxMonsters=20
			set Player.Transform.position=15,0,0
			frames 150
			print BasicResMod.MaxMonsters
			""");
		const string one = "(20.0, 0.0, 0.0) active";
		Assert.Contains("[log] Maximum of monsters is:.3", o);
		Assert.Contains("GameObject.FindGameObjectsWithTag = \n", o);
		Assert.Contains($"GameObject.FindGameObjectsWithTag = {one}|{one}|{one}\n", o);
		Assert.Contains("BasicResMod.MaxMonsters = 20", o);
	}

	// The same level seed hides the same random objects, another seed others.
	[Fact]
	public void RandomObjectsFollowTheSeed()
	{
		UMHar.LevelSeed = 7;
		// Each tree's ChanseOnAppear of 50 follows UMHar.LevelSeed, so equal seeds give equal
		// transcripts.
		const string scene = """
			scene Rand
			object T1 tag=Tree pos=1,0,0
			add T1 RandomObject ChanseOnAppear=50
			object T2 tag=Tree pos=2,0,0
			add T2 RandomObject ChanseOnAppear=50
			object T3 tag=Tree pos=3,0,0
			add T3 RandomObject ChanseOnAppear=50
			end
			load Rand
			frames 1
			call GameObject.FindGameObjectsWithTag Tree
			""";
		string a = ScenePlayer.Run(scene), b = ScenePlayer.Run(scene);
		UMHar.LevelSeed = 8;
		string c = ScenePlayer.Run(scene);
		Assert.Equal(a, b);
		// Seed 7 keeps only T1, and seed 8 keeps T2 and T3.
		Assert.Equal("GameObject.FindGameObjectsWithTag = (1.0, 0.0, 0.0) active\n", a);
		Assert.Equal("GameObject.FindGameObjectsWithTag = (2.0, 0.0, 0.0) active|(3.0, 0.0, 0.0) active\n", c);
	}

	/// <summary>
	/// MonsterName Zed counts Zed and Zed(Clone) but not Rat. The gate's GateOpen child turns
	/// active once quest 4 is at state 1.
	/// </summary>
	static string KillQuest(int target) => Player + $"""
		object Quest
		add Quest QuestKillMonsters MonsterName=Zed NowManyMonstersToKill={target} QestID=4 SetQestStateIfComplited=1 ActiveAtStart=true MonsterPortrait=tex:ZedFace
		add Quest PointsCounter
		object Gate
		object GateOpen parent=Gate
		add Gate QuestDependedObject IdOfQuest=4 QuestState=1 AndAfter=true
		""" + "\n" + Zed("Zed", "0,0,0") + Zed("Zed(Clone)", "5,0,0") + Zed("Rat", "-5,0,0") + "frames 2\n";

	[Fact]
	public void KillQuestCountsAndCompletes()
	{
		UMQuests.NewGame();
		// Killing Zed and Rat gives 1/2, since Rat does not count, and the gate stays shut. The
		// clone's kill completes quest 4 and opens the gate, while MonsterKilledTotal counts all 3
		// deaths.
		string o = ScenePlayer.Run(KillQuest(2) + """
			send Zed TakeDamage 100
			send Rat TakeDamage 100
			frames 130
			gui
			print GateOpen
			send Zed(Clone) TakeDamage 100
			frames 130
			print GateOpen
			print PointsCounter.MonsterKilledTotal
			""");
		Assert.Contains("label \"1/2\"", o);
		Assert.Contains("GateOpen = (0.0, 0.0, 0.0) inactive", o);
		Assert.Contains("[log] Quest: Quest complited.", o);
		Assert.Contains("GateOpen = (0.0, 0.0, 0.0) active", o);
		Assert.Contains("PointsCounter.MonsterKilledTotal = 3", o);
		Assert.Equal(1, UMQuests.mainQuest_4);
	}

	// Two kills between two checks take the count past a target of 1.
	[Fact]
	public void KillQuestCompletesPastItsTarget()
	{
		UMQuests.NewGame();
		// Both kills land before the next check, so the count reaches 2 against a target of 1 and
		// still completes.
		ScenePlayer.Run(KillQuest(1) + "send Zed TakeDamage 100\nsend Zed(Clone) TakeDamage 100\nframes 130\n");
		Assert.Equal(1, UMQuests.mainQuest_4);
	}

	// Item quest: each pickup counts once, the second completes it; place quest: within 5 units.
	[Fact]
	public void ItemAndPlaceQuests()
	{
		UMQuests.NewGame(); Connector.LastTakenItem = 0;
		// After the first pickup of item 7 the quest is still 0, with 2 items needed; the second
		// pickup sets it to 1. The player at z 4.9 is 5.1 from the Well at z 10, just outside 5,
		// so quest 6 stays 0.
		string o = ScenePlayer.Run("""
			object Player tag=Player pos=0,0,-20
			object Quest
			add Quest QuestFindItem ItemID=7 NowManyItemsToCollect=2 QestID=5 SetQestStateIfComplited=1
			object Well pos=0,0,10
			add Well QuestFindPlace IDOfQuest=6 SetQuestValue=3
			frames 2
			set Connector.LastTakenItem=7
			frames 3
			print UMQuests.mainQuest_5
			set Connector.LastTakenItem=7
			frames 2
			set Player.Transform.position=0,0,4.9
			frames 1
			""");
		Assert.Contains("UMQuests.mainQuest_5 = 0", o);
		Assert.Equal(1, UMQuests.mainQuest_5);
		Assert.Equal(0, UMQuests.mainQuest_6);
		// Reaching one place leaves another still to be reached.
		ScenePlayer.Run("object Player tag=Player\nobject Well pos=0,0,4.9\nadd Well QuestFindPlace IDOfQuest=6 SetQuestValue=3\n"
			+ "object Hill pos=0,0,50\nadd Hill QuestFindPlace IDOfQuest=7 SetQuestValue=2\nframes 2\nset Player.Transform.position=0,0,49\nframes 1\n");
		// The player starts 4.9 from the Well, which sets quest 6 to 3, and moving to z 49, one
		// unit from Hill, sets quest 7 to 2.
		Assert.Equal(3, UMQuests.mainQuest_6);
		Assert.Equal(2, UMQuests.mainQuest_7);
	}

	/// <summary>
	/// Zed stands 10 units in front of the camera at its height with a box collider. The text ends
	/// with object FPS so each test appends the Shooting setup it wants.
	/// </summary>
	const string Armory = """
		object Player tag=Player pos=0,0,-30
		object Cam tag=MainCamera pos=0,1,0
		add Cam Camera
		object RightHand pos=0.3,0.8,0.5
		object Hands
		add Hands Animation
		add Hands AudioSource clip=clip:shot
		add Hands WeaU
		object 2_reload_sound
		add 2_reload_sound AudioSource clip=clip:reload
		object Flash
		add Flash ParticleSystem
		add Flash MuzzSelfInit
		prefab Pistol
		add Pistol Animation clip=clip:fire
		prefab Blood
		add Blood ParticleSystem
		object Zed tag=Monster pos=0,1,10
		add Zed BoxCollider
		add Zed Animator
		add Zed Monster
		object FPS

		""";

	/// <summary>
	/// Twenty rounds in item 39, an empty magazine, nothing selected and no pause, so Shooting
	/// starts the same way each time.
	/// </summary>
	static void Unarmed()
	{
		UMItems.Item[39] = 20; Connector.BulletsInMagazine = 0; Connector.PressedItemInInventory = 0;
		UMStats.Paused = UMStats.CutSc = UMStats.CustomPause = false;
	}

	[Fact]
	public void GunFiresReloadsAndReturnsRounds()
	{
		Unarmed();
		// Selecting item 10 equips the pistol in RightHand. The two F presses 110 frames apart
		// play the reload and the shot, which takes Zed from 100 to 75 and puts blood at z 9.5, in
		// front of its centre at 10.
		string o = ScenePlayer.Run(Armory + """
			add FPS Shooting WeaponHolderBoneName=RightHand TTPistol=@Pistol BloodImpact=@Blood
			frames 2
			set Connector.PressedItemInInventory=10
			frames 101
			print Pistol(Clone).Transform.parent
			key F
			frames 110
			key F
			frames 1
			print Zed.Monster.MonsterHP
			print Blood(Clone)
			gui
			set FPS.Shooting.enabled=false
			""");
		Assert.Contains("Pistol(Clone).Transform.parent = RightHand", o);
		Assert.Contains("[log] Audio: plays reload", o);
		Assert.Contains("[log] Audio: plays shot", o);
		Assert.Contains("Zed.Monster.MonsterHP = 75", o);
		Assert.Contains("Blood(Clone) = (0.0, 1.0, 9.5) active", o);
		Assert.Contains("label \"7/12\"", o);
		// Disabling Shooting puts the rounds left in the magazine back, so item 39 ends at 20 less
		// the one shot.
		Assert.Equal(19, UMItems.Item[39]);
		// With shooting from the camera off, a shot casts no ray and throws nothing.
		Unarmed();
		// The same steps with ShootingFromCamera off leave Zed at its 100.
		o = ScenePlayer.Run(Armory + "add FPS Shooting ShootingFromCamera=false WeaponHolderBoneName=RightHand TTPistol=@Pistol\n"
			+ "frames 2\nset Connector.PressedItemInInventory=10\nframes 101\nkey F\nframes 110\nkey F\nframes 1\nprint Zed.Monster.MonsterHP\n");
		Assert.Contains("Zed.Monster.MonsterHP = 100", o);
		Assert.DoesNotContain("[error]", o);
	}

	[Fact]
	public void ItemToggledAndAttackButton()
	{
		Connector.PressedItemInInventory = 0; Connector.PlayerAttack = 0; Connector.PlayerCanAttack = true;
		UMStats.Paused = UMStats.CutSc = UMStats.CustomPause = false;
		UMItems.IP[30] = new Texture2D { name = "AxePic" };
		// Selecting 30 equips the axe under Hand as weapon type 2 for Magic. The button at 0.8 and
		// 0.7 of the 1920 by 1080 screen is drawn at 1536,756, 216 pixels square, and a click at
		// its centre, 1644,864, sets PlayerAttack to 10.
		string o = ScenePlayer.Run("""
			object Player tag=Player
			object Hand parent=Player pos=0.4,1,0.3
			prefab Axe
			object Gear
			add Gear WItem PlaceForItem=Hand ItemPrefab=@Axe ItemID=30 ItemType=Magic AttackSpeed=1.5 BulletItemID=39
			add Gear AttackButton ButtonInsertX=0.8 ButtonInsertY=0.7
			frames 2
			set Connector.PressedItemInInventory=30
			frames 1
			print Axe(Clone).Transform.parent
			print Connector.CurrentWeaponType
			gui
			click 1644 864
			set Connector.PressedItemInInventory=30
			frames 1
			print Connector.PlayerAttack
			call GameObject.Find Axe(Clone)
			frames 20
			set Connector.PressedItemInInventory=30
			frames 1
			call GameObject.Find Axe(Clone)
			print Connector.CurrentWeaponType
			""");
		Assert.Contains("Axe(Clone).Transform.parent = Hand", o);
		Assert.Contains("Connector.CurrentWeaponType = 2", o);
		Assert.Contains("texture AxePic 1536,756 216x216", o);
		Assert.Contains("Connector.PlayerAttack = 10", o);
		// Selecting 30 again in the frame of the attack leaves the axe in the hand; 20 frames
		// later the same selection removes it and the weapon type returns to 0.
		Assert.Contains("GameObject.Find = (0.4, 1.0, 0.3) active", o);
		Assert.Contains("GameObject.Find = null", o);
		Assert.Contains("Connector.CurrentWeaponType = 0", o);
		// AttackSpeed is copied from the WItem's 1.5.
		Assert.Equal(1.5f, Connector.AttackSpeed);
	}
}
