/*
 * Registers this object's ParticleSystem as the muzzle flash, both in its own statics and in
 * WeaU.MF, which WeaU.Shoot plays.
 */
using UnityEngine;

[System.Serializable]
public class MuzzSelfInit : MonoBehaviour
{
	public static GameObject MuzzleFO;
	public static ParticleSystem MuzzleF;
    public virtual void Start ()
	{
		MuzzleFO=gameObject;
		MuzzleF=(ParticleSystem)MuzzleFO.GetComponent(typeof(ParticleSystem));
		WeaU.MF=MuzzleF;
	}
    public virtual void Main ()
	{
	}
}
