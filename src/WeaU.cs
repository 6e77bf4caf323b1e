/*
 * Holds static handles to the hands, their animations, sounds, the muzzle flash and the current
 * gun, so other scripts can play weapon effects without a reference. Start must run on the hands
 * object before any static method uses Anim, ClickS or ReloadS. Shooting calls IntW after spawning
 * a gun, so PistolAnim follows the equipped weapon.
 */
using UnityEngine;

[System.Serializable]
public class WeaU : MonoBehaviour
{
	public static GameObject Hands;
	public static GameObject Pistol;
	public static Animation PistolAnim;
	public static GameObject ClickS;
	public static GameObject ReloadS;
	public static ParticleSystem MF;
	public static Animation Anim;
	
    public virtual void Start ()
	{
		Hands=gameObject;
		ClickS=GameObject.Find("1_click_sound");
		ReloadS=GameObject.Find("2_reload_sound");
		Anim=(Animation) Hands.GetComponent(typeof(Animation));
	}
	
	public static void  UsePistol ()
	{
		Anim.Play("activate-beretta");
	}
	
	public static void HidePistol ()
	{
		Anim.Play("pistol_off");
	}
	
	public static void ReloadPistol ()
	{
		ReloadS.GetComponent<AudioSource>().Play();
		Anim.Play("reload-beretta");		
	}
	
	public static void  Shoot (int Mode)
	{
		Hands.GetComponent<AudioSource>().Play();
		PistolAnim.Play();
		MF.GetComponent<ParticleSystem>().Play();
		if (Mode==1)Anim.Play("fire-beretta");		
	}

	public static void  NoShoot ()
	{
		ClickS.GetComponent<AudioSource>().Play();
	}
	
	public static void  ChangeWeapon ()
	{
		// The change animation plays only once Start has assigned Hands.
		if (Hands!=null)Anim.Play("change-beretta");
		IntW();
	}
	/// <summary>
	/// Copies the current gun and its animation from Shooting's statics; Shoot relies on PistolAnim
	/// being set here.
	/// </summary>
	public static void IntW ()
	{
		Pistol=Shooting.Weapon;
		PistolAnim=Shooting.ShootingAnim;
	}
    public virtual void Main ()
	{
	}
}
