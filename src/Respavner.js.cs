/*
 * Spawns monsters at a spawn point while the player is away from it. Awake fills a ten-slot pool
 * of inactive monsters. Update runs a cooldown and, when the player is beyond MinDistance and
 * BasicResMod.MaxMonsters is above zero, spends one unit of that budget and calls SpawnI(1).
 * SpawnI reactivates the next pooled monster or, once the pool is used up, instantiates the chosen
 * prefab.
 */
using System;
using UnityEngine;

[Serializable]
public class Respavner : MonoBehaviour
{
    private GameObject RespO;

    private Transform RespT;

    private GameObject Cube;

    private GameObject PlayerO;

    private Transform PlayerT;

    private float DistRtoP;

    public float MinDistance;

    public float Timer;

    private bool CanResp;

    private float TimerP;

    public GameObject Monster;

    public GameObject AlternativeMonster;

    private int Rand;

    public bool StartRespAlternAfterQuest;

    public int QuestID;

    public int TargetQuestState;

    private GameObject[] MonstersAll;

    private int Counter;

    private int MonstersSpawned;

    private int MonsterToSpawn;

    public virtual void Awake()
    {
        RespO = gameObject;
        RespT = RespO.transform;
        // RespT is read by InitalSpawn, so it must be set before this loop. Counter is also the
        // slot InitalSpawn writes, so MonstersAll fills from index 9 down to 0 while
        // MonstersSpawned climbs from -1 to 9.
        Counter = MonstersAll.Length - 1;
        for (; Counter != -1; --Counter)
        {
            SpawnI(0);
        }
    }

    public virtual void Start()
    {
        Cube = transform.GetChild(0).gameObject;
        // Start needs a child at index 0 and an object tagged Player. FindWithTag returns null
        // when none exists, and reading its transform then fails.
        UnityEngine.Object.Destroy(Cube);
        TimerP = Timer;
        PlayerO = GameObject.FindWithTag("Player");
        PlayerT = PlayerO.transform;
    }

    public virtual void Update()
    {
        if (TimerP > 0)
        {
            // The cooldown runs in seconds. With a Timer of 0, a spawn can happen on every frame
            // the other conditions hold, limited only by the budget.
            TimerP -= 1 * Time.deltaTime;
        }
        else
        {
            if (!CanResp)
            {
                CanResp = true;
            }
        }
        DistRtoP = Vector3.Distance(PlayerT.position, RespT.position);
        if (DistRtoP > MinDistance)
        {
            if (CanResp)
            {
                if (BasicResMod.MaxMonsters > 0)
                {
                    CanResp = false;
                    TimerP = Timer;
                    --BasicResMod.MaxMonsters;
                    SpawnI(1);
                }
            }
        }
    }

    public virtual void SpawnI(int Mode)
    {
        if (AlternativeMonster == null)
        {
            MonsterToSpawn = 1;
        }
        else
        {
            if (!StartRespAlternAfterQuest)
            {
                // Range(0, 100) yields 0 to 99, and only 51 to 99 choose the main prefab, so the
                // main monster comes up 49 times in 100 and the alternative 51 times.
                Rand = UnityEngine.Random.Range(0, 100);
                if (Rand > 50)
                {
                    MonsterToSpawn = 1;
                }
                else
                {
                    MonsterToSpawn = 2;
                }
            }
            else
            {
                // The alternative prefab becomes eligible only once quest QuestID has reached
                // TargetQuestState. For the pool, this check runs once, in Awake.
                if (UMQuests.CheckQuest(QuestID) >= TargetQuestState)
                {
                    Rand = UnityEngine.Random.Range(0, 100);
                    if (Rand > 50)
                    {
                        MonsterToSpawn = 1;
                    }
                    else
                    {
                        MonsterToSpawn = 2;
                    }
                }
                else
                {
                    MonsterToSpawn = 1;
                }
            }
        }
        if (Mode == 0)
        {
            InitalSpawn(MonsterToSpawn);
        }
        if (Mode == 1)
        {
            // Pooled monsters were chosen in Awake, so the prefab picked above only matters once
            // the pool is empty. SetActive does not move a pooled monster.
            if (MonstersSpawned > -1)
            {
                MonstersAll[MonstersSpawned].SetActive(true);
                --MonstersSpawned;
            }
            else
            {
                Spawn(MonsterToSpawn);
            }
        }
    }

    public virtual void Spawn(int MonsterR)
    {
        if (MonsterR == 1)
        {
            UnityEngine.Object.Instantiate(this.Monster, RespT.position, RespT.rotation);
        }
        if (MonsterR == 2)
        {
            UnityEngine.Object.Instantiate(AlternativeMonster, RespT.position, RespT.rotation);
        }
    }

    public virtual void InitalSpawn(int MonsterR)
    {
        if (MonsterR == 1)
        {
            MonstersAll[Counter] = (GameObject)UnityEngine.Object.Instantiate(this.Monster, RespT.position, RespT.rotation);
            MonstersAll[Counter].SetActive(false);
            ++MonstersSpawned;
        }
        if (MonsterR == 2)
        {
            MonstersAll[Counter] = (GameObject)UnityEngine.Object.Instantiate(AlternativeMonster, RespT.position, RespT.rotation);
            MonstersAll[Counter].SetActive(false);
            ++MonstersSpawned;
        }
    }

    public virtual void Main()
    {
    }

    public Respavner() : base()
    {
        MinDistance = 10f;
        MonstersAll = new GameObject[10];
        MonstersSpawned = -1;
    }

}
