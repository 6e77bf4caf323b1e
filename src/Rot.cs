/*
 * Spins this object each frame about its own z axis.
 */
using UnityEngine;

[System.Serializable]
public class Rot : MonoBehaviour {
  
	private Transform ThisTrans;
	public int RotationSpeed = 0;
	
	public virtual void  Start (){

		ThisTrans = transform;
	}
	
	public virtual void  Update (){
		
		// Angle is RotationSpeed degrees per second times frame time, e.g. 90 at 0.02 s gives 1.8
		// degrees.
		ThisTrans.Rotate(new Vector3(0, 0, 1), RotationSpeed * Time.deltaTime);
	}
}
