/*
 * Teleports the object named "Player" when it comes within 2 units of an entrance: child 0 leads
 * to child 2, child 1 to child 3. Timer then blocks another jump for 100 frames.
 */
using UnityEngine;

public class Portal : MonoBehaviour
{
	private GameObject Player;
	private Transform PlayerT;
	private Transform Entr1;
	private Transform Entr2;
	private Transform Exit1;
	private Transform Exit2;
	private float DistToP1 = 100;
	private float DistToP2 = 100;
	private int Timer;

	public void Start()
	{
		Player = GameObject.Find("Player");
		PlayerT = Player.transform;
		Entr1 = transform.GetChild(0).transform;
		Entr2 = transform.GetChild(1).transform;
		Exit1 = transform.GetChild(2).transform;
		Exit2 = transform.GetChild(3).transform;
	}

	public void Update()
	{
		// Counts frames, not seconds, so the delay depends on frame rate.
		if(Timer != 0) Timer--;
		DistToP1 = Vector3.Distance(PlayerT.position, Entr1.position);
		DistToP2 = Vector3.Distance(PlayerT.position, Entr2.position);
		// Each teleport resets the timer, so the player can land near an entrance without being
		// sent straight back.
		if(DistToP1 < 2 && Timer == 0) {
			PlayerT.position = Exit1.position;
		  	Timer = 100;
			}
		if(DistToP2 < 2 && Timer == 0) {
			PlayerT.position = Exit2.position;
		  	Timer = 100;
		}
	}
}
