/*
 * Runs a monster or NPC every frame. Update measures its distance to the player and to its start
 * place and runs down the alarm, hit and attack timers. It then picks a speed and facing from the
 * aggressive or peaceful branch, the field-of-view sweep, the obstacle check and patrol. Finally
 * it passes the speed to the Animator and moves the CharacterController forward. TakeDamage and
 * StartAlarm raise the alarm, which drives chasing and attacking until AlarmTimer runs out. Death
 * runs once when HP reaches zero.
 */
using UnityEngine;

public class Monster : MonoBehaviour
{
	public float AlarmRange = 10.0f;
	public float AttackRange = 5.5f;
	public float MonsterSpeed = 4.0f;
	private float curSpeed;
	/// <summary>
	/// Zombies use this speed for chasing and patrol legs. Returning to the start place still uses
	/// MonsterSpeed.
	/// </summary>
	private float ZombieSpeed = 1.5f;
	public float MonsterHP = 100.0f;
	private bool IsDead;
	public bool Immortal;
	public float MonsterDamage = 20.0f;
	public int MonsterID;
	public int ExpForKill;
	public bool ReturningToStartPlace;
	public bool Agressive;
	private float AlarmTimer;
	private bool Alarm;
	public bool TotallyPeaceful;
	public bool UsingFieldOfView;
	/// <summary>
	/// True turns the scan object +2 degrees per frame, false turns it -2.
	/// </summary>
	private bool ScanPPong = true;
	private int ScanAngle;
	public int FieldOfView = 70;
	private RaycastHit hit;
	public bool Zombie;
	public bool DoingSomething;
	public bool WaypointPatrol;
	public bool Walking;
	private bool FolPlayer;
	public GameObject WaypointO;
	private Transform WaypointT;
	private bool AdvansedWaypointPatrol;
	private GameObject CurrentWaypointO;
	private Transform CurrentWaypointT;
	private GameObject ScanO;
	private Transform ScanT;
	private bool TalkingWithPlayer;
	public AudioClip[] DamageSound = new AudioClip[2];
	private int RandomSound;
	/// <summary>
	/// Static, so every Monster shares these two entries, and each Start that has a clip replaces
	/// them.
	/// </summary>
	public static AudioSource[] DS = new AudioSource[2];
	private AudioSource ZombieRoar;

	private GameObject PlayerObj;
	private Transform PlayerObjT;
	private Vector3 PlayerObjP;
	private CharacterController controller;
	private Animator animator;
	private GameObject MonsterObj;
	private Transform MonsterObjT;
	private Vector3 MonsterObjP;
	private Vector3 MonsterStartPlace;
	private float DistToStartPlace;
	private float TakeDamageCoolong;
	private float Dist = 10000.0f;
	private float WayDist = 10000.0f;
	/// <summary>
	/// 1 heads to the waypoint, 3 waits there, 2 heads back to the start, 4 waits at the start. 10
	/// heads to an advanced waypoint, 11 waits at it.
	/// </summary>
	private int PatrolState;
	private GameObject[] AdvWay;
	private GameObject ClosestAdvWay;
	private Vector3 forward;
	private Vector3 ScanForward;
	/// <summary>
	/// False while AtkRe is counting down. This blocks chasing, starting an attack and patrolling.
	/// </summary>
	private bool NotBusy = true;
	private bool StepSide;
	public float AttackRecharge = 2.0f;
	private float AtkRe;
	private float MonsterChill = 2.0f;
	/// <summary>
	/// Seconds to halt, or to turn while StepSide is set, after something is hit within 1 unit
	/// ahead.
	/// </summary>
	private float StandingStill;

	public void Start()
	{
		MonsterObj = gameObject;
		MonsterObjT = MonsterObj.transform;
		animator = (Animator)MonsterObj.GetComponent(typeof(Animator));
		MonsterStartPlace = MonsterObjT.position;
		if(MonsterObj.GetComponent(typeof(CharacterController)) != null) controller = (CharacterController)MonsterObj.GetComponent(typeof(CharacterController));
		if(DamageSound[0] != null) {
			DS[0] = (AudioSource)MonsterObj.AddComponent(typeof(AudioSource));
			DS[0].clip = DamageSound[0];
		}
		if(DamageSound[1] != null) {
			DS[1] = (AudioSource)MonsterObj.AddComponent(typeof(AudioSource));
			DS[1].clip = DamageSound[1];
		}
		// The scan starts at the centre of the cone, so only half the field of view is swept
		// before the first reversal; each step turns 2 degrees.
		ScanAngle = FieldOfView/4;
		AtkRe = AttackRecharge;
		AnimSet("Agro", Agressive);
		if(Zombie) ZombieInit();
		ScanO = new GameObject("ScanObject");
		// The scan object sits 1.135 units up and is parented, so it moves with the monster. Both
		// the sweep ray and the obstacle ray start from it.
		ScanO.transform.position = new Vector3(MonsterObjT.position.x, MonsterObjT.position.y + 1.135f, MonsterObjT.position.z);
		ScanO.transform.rotation = MonsterObjT.rotation;
		ScanT = ScanO.transform;
		ScanO.transform.parent = MonsterObjT;
		// Patrolling without an assigned waypoint searches for the nearest AdvansedWaypoint, which
		// turns on advanced patrol.
		if(WaypointO == null && WaypointPatrol) FindClosestWayPoint();
		if(WaypointO == null) {
			if(WaypointPatrol) {
				WaypointPatrol = false;
				Debug.Log("Can't patrol, don't have a waypoint.");
			}
			AdvansedWaypointPatrol = false;
		}	else {
			// The tag picks the patrol mode. Advanced patrol turns two-point patrol off.
			if(WaypointO.tag == "AdvansedWaypoint") {
				AdvansedWaypointPatrol = true;
			}
			WaypointT = WaypointO.transform;
			if(AdvansedWaypointPatrol == false) {
				PatrolState = 1;
			}	else {
				WaypointPatrol = false;
				PatrolState = 10;
				CurrentWaypointO = WaypointO;
				CurrentWaypointT = WaypointT;
			}
		}
	}

	public void Update()
	{
		// Setting IsDead in Death makes the else branch run only once.
		if(IsDead == false && MonsterHP > 0) {
			// The first lookup does not set Dist, so Dist stays at 10000 until the next frame.
			if(PlayerObj == null) PlayerInit(1);	else PlayerInit(2);
			forward = MonsterObjT.TransformDirection(Vector3.forward);
			if(AlarmTimer > 0) AlarmTimer -= 1*Time.deltaTime;	else Alarm = false;
			if(TakeDamageCoolong > 0) TakeDamageCoolong -= 1*Time.deltaTime;	else AnimSet("TakeDamage", false);
			// AtkRe is both the attack cooldown and a general busy timer. StartAlarm sets it to 2
			// and LookAtPlayer sets it to 5.
			if(AtkRe > 0)  {
				AtkRe -= 1*Time.deltaTime;
				NotBusy = false;
			}	else NotBusy = true;
			if(Agressive == false) {
				if(FolPlayer == false && DoingSomething == false) LookAtPlayer();
				if(DoingSomething) curSpeed = 0;
				else 	if(FolPlayer) {
					if(Connector.CahrCont.enabled) MovingToPlayer();	else curSpeed = 0;
				}
			}
			if(Agressive) {
				if(Alarm && NotBusy) {
					// With AttackRange 5.5 the attack starts within 2.75 units. The hit lands once
					// AtkRe falls below half of AttackRecharge (1 second with 2), and only if the
					// player is still within 5.5.
					if(Dist <= AttackRange*.5f) {
						curSpeed = 0;
						if(animator.GetBool("Attack") == false) {
							AtkRe = AttackRecharge;
							AnimSet("Attack", true);
						}
					}	else MovingToPlayer();
				}
				if(AtkRe < AttackRecharge/2 && animator.GetBool("Attack") == true) {
					if(Zombie) ZombieRoar.Play();
					AnimSet("Attack", false);
					if(Dist <= AttackRange) PlayerObj.SendMessage("TakeDamage", MonsterDamage);
				}
				if(Alarm == false) {
					if(WaypointPatrol == false && AdvansedWaypointPatrol == false) {
						if(ReturningToStartPlace == false) curSpeed = 0;
						if(ReturningToStartPlace) {
							// A 2-unit tolerance counts the monster as back home.
							if(DistToStartPlace > 2) {
								curSpeed = MonsterSpeed;
								MonsterObjT.LookAt(new Vector3 (MonsterStartPlace.x, MonsterObjP.y, MonsterStartPlace.z));
							}	else curSpeed = 0;
						}
					}
					// If the current advanced waypoint has become null, the monster searches
					// again.
					if(AdvansedWaypointPatrol && CurrentWaypointO == null) FindClosestWayPoint();
				}
			}
			if(UsingFieldOfView && Alarm == false) {
				if(ScanPPong) {
					// The sweep turns 2 degrees per frame, so its speed depends on frame rate.
					// With FieldOfView 70 it turns 17 steps (34 degrees) before the first
					// reversal, then 35 steps (70 degrees) each way.
					ScanT.Rotate(Vector3.up, 2);
					if(ScanAngle != 0) ScanAngle--;
					if(ScanAngle == 0) {
						ScanAngle = FieldOfView/2;
						ScanPPong = false;
					}
				}	else {
					ScanT.Rotate(Vector3.up, -2);
					if(ScanAngle != 0) ScanAngle--;
					if(ScanAngle == 0) {
						ScanAngle = FieldOfView/2;
						ScanPPong = true;
					}
				}
				ScanForward = ScanT.TransformDirection(Vector3.forward);
				// Any hit on the player records it as PlayerObj, but only aggressive monsters
				// raise the alarm from the sweep.
				if(Physics.Raycast(ScanT.position, ScanForward, out hit, AlarmRange)) {
					if(hit.collider.tag == "Player") {
						PlayerObj = hit.collider.gameObject;
	       	    				PlayerObjT = PlayerObj.transform;
						if(Agressive) StartAlarm(1);
     		   				}
				}
			}
			// In range with the alarm already on, StartAlarm(2) only refreshes the 5-second timer.
			// With the alarm off, only monsters without field of view raise it by distance,
			// whatever Agressive is.
			if(Dist < AlarmRange) if(Alarm == false) { if(UsingFieldOfView == false) StartAlarm(1); } else StartAlarm(2);
				// A 1-unit ray along the body's facing stops the monster for about 1.1 seconds. It
				// clicks doors tagged OpenDoor. A hit on something with its own collider's tag
				// makes it turn aside instead.
				if(Physics.Raycast(ScanT.position, forward, out hit, 1f)) {
					StandingStill = 1;
					if(hit.collider.tag == "OpenDoor") hit.collider.SendMessage("Click");
				if(hit.collider.tag == GetComponent<Collider>().tag) {
						StepSide = true;
						StandingStill = 1;
				}
			}
			if(TalkingWithPlayer == false && NotBusy && Alarm == false) {
				if(WaypointPatrol) TwoPointsPatrol();
				if(AdvansedWaypointPatrol) WaypointPatroling();
				if(WaypointPatrol == false && AdvansedWaypointPatrol == false) {
					if(ReturningToStartPlace && DistToStartPlace < 2) curSpeed = 0;
					if(ReturningToStartPlace == false) curSpeed = 0;
				}
			}
			if(StandingStill > 0) {
				StandingStill -= .9f*Time.deltaTime;
				// The monster turns 10 degrees per second while stepping aside.
				if(StepSide == false) curSpeed = 0; else MonsterObjT.Rotate(Vector3.up, 10*Time.deltaTime);
			}	else if(StepSide) StepSide = false;
			if(Walking) {
				if(Zombie == false) {
					// The Walk flag is set only below 70% of full speed. With MonsterSpeed 4 the
					// threshold is 2.8, and advanced patrol's halved speed of 2 shows walking.
					if(curSpeed > 0 && curSpeed < MonsterSpeed*.7f) AnimSet("Walk", true);	else AnimSet("Walk", false);
				}	else { if(curSpeed > 0 && curSpeed < ZombieSpeed*.7f) AnimSet("Walk", true);	else AnimSet("Walk", false); }
			}
			AnimSet("Speed", curSpeed);
			// SimpleMove takes units per second, ignores the vertical part and applies gravity.
			if(controller != null) controller.SimpleMove(forward  *curSpeed);
		}	else if(IsDead == false) Death();
	}

	public void TakeDamage(float TakenDamage)
	{
		// Random.Range with ints gives 0 to 9, so DS[0] plays 4 times in 10 and DS[1] 6 times in
		// 10.
		RandomSound = Random.Range(0, 10);
		if(RandomSound > 5) {
			if(DS[0] != null) DS[0].Play();
		}	else {
			if(DS[1] != null) DS[1].Play();
		}
		// Immortal monsters are clamped at 1 HP. For example, HP 15 hit for 20 becomes 1.
		if(Immortal == false) MonsterHP -= TakenDamage;	else { if(MonsterHP - TakenDamage > 0)   MonsterHP -= TakenDamage;	else MonsterHP = 1; }
		// Totally peaceful monsters never turn aggressive, even when hit.
		if(TotallyPeaceful == false) {
			Agressive = true;
			AnimSet("Agro", Agressive);
			if(Alarm == false) StartAlarm(1);
		}
		AnimSet("TakeDamage", true);
		AnimSet("HP", MonsterHP);
		TakeDamageCoolong = 1.0f;
		AlarmTimer = 5.0f;
	}

	public void Death()
	{
		BasicResMod.MaxMonsters++;
		AnimSet("TakeDamage", false);
		AnimSet("Speed", 0f);
		// The collider is disabled only when a CharacterController was found in Start.
		if(controller != null) controller.gameObject.GetComponent<Collider>().enabled = false;
		IsDead = true;
		UMHar.CurrentExp += ExpForKill;
	}

	public void FindNextWaypoint(GameObject WayP)
	{
		CurrentWaypointO = WayP;
		CurrentWaypointT = CurrentWaypointO.transform;
	}

	public void FindClosestWayPoint()
	{
		AdvWay = GameObject.FindGameObjectsWithTag("AdvansedWaypoint");
		if(AdvWay.Length > 0) {
			ClosestAdvWay = AdvWay[0];
			// A linear search for the smallest distance. On a tie it keeps the earlier waypoint.
			for(int i = 1; i < AdvWay.Length; i++) if(Vector3.Distance(AdvWay[i].transform.position, MonsterObjT.position) < Vector3.Distance(ClosestAdvWay.transform.position, MonsterObjT.position)) ClosestAdvWay = AdvWay[i];
			CurrentWaypointO = ClosestAdvWay;
			CurrentWaypointT = CurrentWaypointO.transform;
			// Sets the starting waypoint only if none was assigned.
			if(WaypointO == null) WaypointO = CurrentWaypointO;
			AnimSet("Attack", false);
			AdvansedWaypointPatrol = true;
		}
	}

	public void MonsterCheck()
	{
		// PointsCounter resets the shared counter, then calls this on each Monster-tagged object,
		// so the counter ends as the number of dead monsters.
		if(IsDead) Connector.MonsterKilled++;
	}

	public float MonsterHPCheck()
	{
		return MonsterHP;
	}

	public int GetStat(int Mode)
	{
		// Only mode 1 reports anything (the follow flag). Every other mode returns 0.
		if(Mode == 1) if(FolPlayer) return 1; else return 0;
		return 0;
	}

	public void SetStat(int Mode)
	{
		// Mode 1 sets following and mode 3 sets DoingSomething. Other modes do nothing.
		if(Mode == 1) FolPlayer = true;
		if(Mode == 3) DoingSomething = true;
	}

	public void FollowPlayer(bool FP)
	{
		FolPlayer = FP;
	}

	public void ZombieInit()
	{
		animator.SetBool("Zombie", Zombie);
		AnimSet("EatingOnFloor", DoingSomething);
		ZombieRoar = (AudioSource)MonsterObj.GetComponent(typeof(AudioSource));
	}

	public void PlayerInit(int ModeP)
	{
		if(ModeP == 1) {
			PlayerObj = GameObject.FindWithTag("Player");
			if(PlayerObj != null) PlayerObjT = PlayerObj.transform;
			// Mode 1 updates only the start-place distance, not Dist.
			MonsterObjP = MonsterObjT.position;
			DistToStartPlace = Vector3.Distance(MonsterStartPlace, MonsterObjP);
		}
		if(ModeP == 2) {
			// Mode 2 needs PlayerObjT, which mode 1 or the sweep sets.
			PlayerObjP = PlayerObjT.position;
			MonsterObjP = MonsterObjT.position;
			Dist = Vector3.Distance(PlayerObjP, MonsterObjP);
			DistToStartPlace = Vector3.Distance(MonsterStartPlace, MonsterObjP);
		}
	}

	public void AnimSet(string Name, int Val)
	{
		if(animator != null) animator.SetInteger(Name, Val);
	}

	public void AnimSet(string Name, bool Val)
	{
		if(animator != null) animator.SetBool(Name, Val);
	}

	public void AnimSet(string Name, float Val)
	{
		if(animator != null) animator.SetFloat(Name, Val);
	}

	public void StartAlarm(int ModeA)
	{
		if(ModeA == 1) {
			if(DoingSomething) {
				DoingSomething = false;
				// Waking from eating pauses the monster for about 2.2 seconds.
				StandingStill = 2;
				AnimSet("EatingOnFloor", DoingSomething);
			}
			Alarm = true;
			// Busy for 2 seconds before the first chase or attack.
			AtkRe = 2.0f;
		}
		AlarmTimer = 5.0f;
	}

	public void WaypointPatroling()
	{
		WayDist = Vector3.Distance(CurrentWaypointT.position, MonsterObjP);
		// After a 2-second wait at a point, state 11 goes back to 10 and heads for
		// CurrentWaypointT, which FindNextWaypoint can replace.
		if(MonsterChill > 0) MonsterChill -= 1*Time.deltaTime;	else { if(PatrolState == 11) PatrolState = 10; }
		if(PatrolState == 10) {
			// Arrival here uses 1 unit, tighter than the 2 units in two-point patrol.
			if(WayDist > 1) {
					if(StepSide == false) MonsterObjT.LookAt(new Vector3 (CurrentWaypointT.position.x, MonsterObjP.y, CurrentWaypointT.position.z));
					if(Zombie == false) curSpeed = MonsterSpeed;	else curSpeed = ZombieSpeed;
					if(Walking) curSpeed = curSpeed/2;
				}	else {
					PatrolState = 11;
					MonsterChill = 2;
					curSpeed = 0;
				((AdvansedWaypoint)CurrentWaypointO.GetComponent(typeof(AdvansedWaypoint))).WID(MonsterObj);
			}
		}
	}

	public void TwoPointsPatrol()
	{
		WayDist = Vector3.Distance(WaypointT.position, MonsterObjP);
		if(MonsterChill > 0) MonsterChill -= 1*Time.deltaTime;
		else {
			// Once the wait ends, the monster leaves the waypoint for the start place, or the
			// start place for the waypoint.
			if(PatrolState == 3) PatrolState = 2;
			if(PatrolState == 4) PatrolState = 1;
		}
		if(PatrolState == 1) {
			if(WayDist > 2) {
				if(Zombie == false) curSpeed = MonsterSpeed;	else curSpeed = ZombieSpeed;
				MonsterObjT.LookAt(new Vector3 (WaypointT.position.x, MonsterObjP.y, WaypointT.position.z));
			}	else {
				curSpeed = 0;
				MonsterChill = 2;
				PatrolState = 3;
			}
		}
		if(PatrolState == 2) {
			if(DistToStartPlace > 2) {
				curSpeed = MonsterSpeed;
				if(StepSide == false) MonsterObjT.LookAt(new Vector3 (MonsterStartPlace.x, MonsterObjP.y,  MonsterStartPlace.z));
			}	else {
				curSpeed = 0;
				MonsterChill = 2;
				PatrolState = 4;
			}
		}
	}

	public void LookAtPlayer()
	{
		// Within 4 units it faces the player and stops. Within 5 the busy timer is held at 5
		// seconds, which keeps it from patrolling.
		if(Dist < 4) {
			MonsterObjT.LookAt(new Vector3 (PlayerObjP.x, MonsterObjP.y, PlayerObjP.z));
			curSpeed = 0;
		}
		if(Dist < 5) AtkRe = 5.0f;
	}

	public void MovingToPlayer()
	{
		MonsterObjT.LookAt(new Vector3 (PlayerObjP.x, MonsterObjP.y, PlayerObjP.z));
		// An aggressive monster closes in to half the attack range, where its attack starts;
		// a follower only speeds up while farther than the attack range.
		if((Dist > AttackRange || Agressive) && NotBusy) {
			if(Zombie == false) curSpeed = MonsterSpeed;	else curSpeed = ZombieSpeed;
		}
	}
}
