/*
 * Hides some objects at scene start by a roll seeded from the level seed, so a given seed gives
 * the same layout.
 */
using UnityEngine;

[System.Serializable]
public class RandomObject : MonoBehaviour
{
	private GameObject ThisObject;
	public int ChanseOnAppear = 100;
	private int RandomVal;
	[System.NonSerialized]
	public static int Mod = 0;
	
	public virtual void Awake(){
		// Every Awake runs before any Start in a loaded scene, so the offset restarts at 0 each
		// scene.
		Mod = 0;
	}
	
	public virtual void Start(){
	ThisObject = gameObject;
	Random.seed = UMHar.LevelSeed + Mod;
	// Each object gets a different seed, in the order Start runs.
	Mod += 33;
	// Gives 0 to 100; a chance of 30 hides on rolls 31 to 100, and 100 never hides.
	RandomVal = Random.Range(0,101);
	
	if (RandomVal > ChanseOnAppear){
	ThisObject.SetActive(false);
	}
	}
}
