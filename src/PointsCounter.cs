/*
 * Every 2.5 seconds (2 at 0.8 per second), asks every Monster-tagged object to report and stores
 * how many are dead in MonsterKilledTotal.
 */
using UnityEngine;

public class PointsCounter : MonoBehaviour
{
	private float MonsterCheck;
	public static int MonsterKilledTotal;
	private GameObject[] Monsters;

	public void Start()
	{
		MonsterKilledTotal = 0;
	}

	public void Update()
	{
		if(MonsterCheck > 0) MonsterCheck -= .8f*Time.deltaTime;	else {
			CheckAllMonsters();
			MonsterCheck = 2.0f;
		}
	}

	public void CheckAllMonsters()
	{
		Monsters = GameObject.FindGameObjectsWithTag("Monster");
		if(Monsters == null) {
			Debug.Log("PQ: There is no creachers tagged as Monster.");
		}	else {
			// The counter is cleared first because each dead Monster's MonsterCheck adds 1 to it
			// during the loop.
			Connector.MonsterKilled = 0;
			for(int i = 0; i < Monsters.Length; i++) Monsters[i].SendMessage("MonsterCheck");
			MonsterKilledTotal = Connector.MonsterKilled;
			Connector.MonsterKilled = 0;
		}
	}
}
