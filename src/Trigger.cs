using UnityEngine;

public class Trigger : MonoBehaviour
{
	public int TriggerID;
	/// <summary>
	/// Set once the player comes within 1 unit of this trigger; it then stops measuring distance.
	/// </summary>
	public bool TriggerA;
	private GameObject Player;
	private Transform PlayerT;
	private GameObject TriggerO;
	private Transform TriggerT;
    private float DistTP;

	public void Start()
	{
		TriggerO = gameObject;
		TriggerT = TriggerO.transform;
		Player = GameObject.FindWithTag("Player");
		PlayerT = Player.transform;
	}

	public void Update()
	{
		if(TriggerA == false) {
			DistTP = Vector3.Distance(TriggerT.position, PlayerT.position);
			if(DistTP < 1) TriggerA = true;
		}
		// The tutorial message shows once, because mainQuest moves from 1 to 2 right away.
		if(TriggerA && TriggerID == 1 && UMQuests.mainQuest == 1) {
			UMMessageLine.ShowMsg(TheBunker.Tutorial_2);
			UMQuests.mainQuest = 2;
		}
	}
}
