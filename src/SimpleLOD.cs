/*
 * Each frame, measures the distance from the Player-tagged object to ThisObject and swaps which of
 * ThisObject and LODObject is active at 30 units.
 */
using UnityEngine;

[System.Serializable]
public class SimpleLOD : MonoBehaviour {
	
	public GameObject ThisObject;
	private Transform ThisObjectT;
	public GameObject LODObject;
	
	[System.NonSerialized]
	public static GameObject Player;
	[System.NonSerialized]
    public static Transform PlayerT;
    private float Dist = 0;
	private bool LODShow = false;
	
	public virtual void  Start (){
		
		ThisObjectT = ThisObject.transform;
		
		// Player and PlayerT are static, so every instance's Start overwrites them with the same
		// lookup.
		Player = GameObject.FindWithTag("Player");
        PlayerT = Player.transform;
	}
	
	public virtual void  Update (){
		
		Dist = Vector3.Distance(PlayerT.position, ThisObjectT.position);

		// LODShow makes the swap run only on a change; at exactly 30 neither branch runs and the
		// current state stays.
		if((Dist > 30)&&(!LODShow)) {
			LODShow = true;
			ThisObject.SetActive (false);
			LODObject.SetActive (true);
		}
		
		if((Dist < 30)&&(LODShow)) {
			LODShow = false;
			ThisObject.SetActive (true);
			LODObject.SetActive (false);
		}
	}
}
