/*
 * Handles the player's firearms. It spawns the selected gun on a named bone and fires when an
 * on-screen button is touched or the F key is held. Each shot raycasts from the main camera to
 * apply damage and impact effects, and ammunition moves between the magazine and inventory item
 * 39. Weapon choice arrives through Connector.PressedItemInInventory; ChangeAGun rebuilds the gun
 * and notifies WeaU, which reads the static Weapon and ShootingAnim fields. ReloadTimer and
 * CanShoot gate firing, and the static weapon stats are rewritten every frame from WeaponSlot.
 */
using UnityEngine;

[System.Serializable]
public class Shooting : MonoBehaviour
{
	public bool ShootingFromCamera=true;
	/// <summary>
	/// Filled from the equipped weapon's default clip name in ChangeAGun.
	/// </summary>
	public static string SootAnimName="";
	public bool UsingCross=true;
	public Texture2D Cross;
	public Texture2D ShootButtonTexture;
	public string WeaponHolderBoneName="";
	public GameObject BulletImpact;
	GameObject BulletImpactO;
	ParticleSystem BulletImpactPS;
	public GameObject BloodImpact;
	GameObject BloodImpactO;
	ParticleSystem BloodImpactPS;
	Rect ShootBt;
	Vector2 touchPosition;
	Vector3 ForwardSooting;
	RaycastHit ShootingHit;
	float ReloadTimer;
	int BulletsToReload;
	bool CanShoot;
	
	Rect CrossR;
	GameObject Hands;
	GameObject MainCam;
	Transform MainCamT;
	GameObject RightFinger;
	Transform RightFingerT;
	
	public static GameObject Weapon;
	public static Animation ShootingAnim;
	GameObject ChildGun;
	GUIStyle LocalGUI;
	
	public GameObject TTPistol;
	public GameObject Klin_2PP;
	
	public static int WeaponSlot;
	public static float CurrentWeaponReload;
	public static int CurrentMagazineCapacity;
	public static int Range;
	public static int Damage;
	
    public virtual void Start ()
	{
		
		WeaponSlot=0;
		
		Hands= GameObject.Find("Hands");
		RightFinger=GameObject.Find(WeaponHolderBoneName);
		
		if(RightFinger!=null) 
		{
			RightFingerT=RightFinger.transform;
			// With WeaponSlot still 0, ChangeAGun(0) only destroys any existing Weapon and makes
			// no WeaU calls.
			ChangeAGun(0);
		}        
    else
    {
        Debug.Log("Shooting: Error: Can't find where to place a gun.");
    }
		
		
		
		if(ShootingFromCamera==true)
		{
			// The camera is resolved only in this mode; otherwise MainCamT stays null and Shoot
			// skips the raycast and impact effects.
			Connector.CamInit();
			MainCam=Connector.MainCamera.gameObject;
			if (MainCam!=null) MainCamT=MainCam.transform;
		else
		{
			Debug.Log("Shooting: Error: Can't find main camera by tag.");
		}
		
			// A square crosshair 5% of screen width wide; on 1920x1080 it sits at x 912, y 513
			// with a side of 96.
			CrossR=new Rect(Screen.width*0.475f,Screen.height*0.475f,Screen.width*0.05f,Screen.width*0.05f);
			LocalGUI=UMStats.SWLO;
		}
		// The fire button is a square one tenth of the screen width, flush with the right edge.
		ShootBt=new Rect(Screen.width*0.9f,Screen.height*0.35f,Screen.width*0.1f,Screen.width*0.1f);
	}

    public virtual void Update ()
	{
		// Inventory codes 10 and 11 select the two guns; the code is reset to 0 so each press is
		// handled once.
		if (Connector.PressedItemInInventory==10)
		{
			if (WeaponSlot!=10)
			{
				ChangeAGun(10);
				WeaponSlot=10;
			}
			Connector.PressedItemInInventory=0;
		}
		if (Connector.PressedItemInInventory==11)
		{
			if (WeaponSlot!=11)
			{
				ChangeAGun(11);
				WeaponSlot=11;
			}
			Connector.PressedItemInInventory=0;
		}
		// ReloadTimer counts down in seconds, and firing is re-enabled once it reaches zero or
		// below.
		if(ReloadTimer<=0)
		{
			if(CanShoot==false) CanShoot=true;
		}
		else
		{
		ReloadTimer-=1*Time.deltaTime;
		}
		if (UMStats.Paused==false && UMStats.CutSc==false && UMStats.CustomPause==false)
		{
		for (int i = 0; i < Input.touchCount; ++i) 
		{			
			  touchPosition =Input.GetTouch(i).position;
			// Touch y counts from the bottom while GUI rects count from the top, so it is flipped
			// before the hit test.
			touchPosition.y=Screen.height-touchPosition.y;
			if (ShootBt.Contains(touchPosition))
			{	
				// Several touches in one frame cannot fire twice, because Shoot and Reload both
				// clear CanShoot.
				if (WeaponSlot!=0 && CanShoot==true) Shoot();
			}			
		}
		
		
		if (Input.GetKey(KeyCode.F))
		{	
				if (WeaponSlot!=0 && CanShoot==true) Shoot();
		}
		}
		
		// Slot 10 fires once per second with an 8-round magazine, range 50 and damage 25; slot 11
		// fires every 0.25 s with 30 rounds, range 150 and damage 20.
		if (WeaponSlot==10)
		{
			if (CurrentWeaponReload!=1f) CurrentWeaponReload=1;
			if (CurrentMagazineCapacity!=8) CurrentMagazineCapacity=8;
			if (Range!=50) Range=50;
			if (Damage!=25) Damage=25;
		}
		if (WeaponSlot==11)
		{
			if (CurrentWeaponReload!=0.25f) CurrentWeaponReload=0.25f;
			if (CurrentMagazineCapacity!=30) CurrentMagazineCapacity=30;
			if (Range!=150) Range=150;
			if (Damage!=20) Damage=20;
		}
		
	}
    public virtual void OnGUI ()
	{
		if (UMStats.Paused==false && UMStats.CutSc==false && UMStats.CustomPause==false)
		{	
			if (UsingCross==true) GUI.DrawTexture(CrossR,Cross);
			if (WeaponSlot!=0)
			{
				GUI.DrawTexture(ShootBt,ShootButtonTexture);
				GUI.Label(ShootBt,Connector.BulletsInMagazine + "/" + UMItems.Item[39],LocalGUI);
			}
		}			
	}	
	
	///////Gun functions
	
	public virtual void ChangeAGun (int GunNo)
	{
	// Blocks firing for two seconds after any weapon change.
	ReloadTimer=2;
	
	Destroy(Weapon);
	if (GunNo==10) Weapon= (GameObject) Instantiate(TTPistol,RightFingerT.position,RightFingerT.rotation);
	if (GunNo==11) Weapon= (GameObject) Instantiate(Klin_2PP,RightFingerT.position,RightFingerT.rotation);
	
	if (GunNo!=0)
	{
	
	ShootingAnim=null;
	// The Animation may be on the gun itself or on its first child.
	ShootingAnim=(Animation) Weapon.GetComponent(typeof(Animation));
		if (ShootingAnim==null)
		{
		ChildGun=Weapon.transform.GetChild(0).gameObject;
		ShootingAnim=(Animation) ChildGun.GetComponent(typeof(Animation));
		}
	
	SootAnimName=ShootingAnim.clip.name;
	
	Weapon.transform.parent=RightFingerT;
	
	// Plays the shot clip at triple speed.
	ShootingAnim.GetComponent<Animation>()[SootAnimName].speed=3;
	
	WeaU.IntW();
	}
	// WeaponSlot still holds the previous slot here, because Update assigns it after this call:
	// drawing from empty hands plays the draw animation, otherwise the change animation.
	if (WeaponSlot==0)
	{
		if (GunNo!=0) WeaU.UsePistol();
	}
	else
	{
		WeaU.ChangeWeapon();
	}
	}
	
	public virtual void Shoot ()
	{
		if(Connector.BulletsInMagazine==0)Reload();
		else{
			
		ReloadTimer=CurrentWeaponReload;
		CanShoot=false;
		Connector.BulletsInMagazine--;
		// Only slower weapons, such as slot 10's 1-second reload, also play the hand fire
		// animation through mode 1.
		if (CurrentWeaponReload>0.5f) WeaU.Shoot(1);
		else WeaU.Shoot(0);
		////Bullet impact
		if(MainCamT!=null) ForwardSooting=MainCamT.TransformDirection(Vector3.forward);
			if (MainCamT!=null && Physics.Raycast(MainCamT.position,ForwardSooting,out ShootingHit,Range))
			{
		
			if(ShootingHit.collider.tag=="Monster" || ShootingHit.collider.tag=="Head" )
			{	

				// Targets tagged Monster or Head receive a TakeDamage message carrying the current
				// Damage.
				ShootingHit.collider.SendMessage("TakeDamage",Damage);	
				
				// One blood effect is created on the first hit and later just moved and replayed.
				if(BloodImpactO==null)
				{
					BloodImpactO=(GameObject)Instantiate(BloodImpact,ShootingHit.point,MainCamT.rotation);
					BloodImpactPS=(ParticleSystem) BloodImpactO.GetComponent(typeof(ParticleSystem));
					BloodImpactPS.GetComponent<ParticleSystem>().Play();
				}
				else
				{
					BloodImpactO.transform.position=ShootingHit.point;
					BloodImpactPS.GetComponent<ParticleSystem>().Play();
				}
				
			}
			else if(BulletImpactO==null)
			{
					BulletImpactO=(GameObject)Instantiate(BulletImpact,ShootingHit.point,MainCamT.rotation);
					BulletImpactPS=(ParticleSystem) BulletImpactO.GetComponent(typeof(ParticleSystem));
					BulletImpactPS.GetComponent<ParticleSystem>().Play();
			}
			else
			{
				BulletImpactO.transform.position=ShootingHit.point;
				BulletImpactPS.GetComponent<ParticleSystem>().Play();
				
			}	
			}
		////Bullet impact end
		}
	}
	
	public virtual void Reload ()
	{
		ReloadTimer=2;
		
		// Shortfall to fill: with capacity 8 and 3 rounds loaded, 5 are needed.
		BulletsToReload=CurrentMagazineCapacity-Connector.BulletsInMagazine;
		
		WeaU.ReloadPistol();
		CanShoot=false;
		
		// The else belongs to the innermost test, so it runs only when the reserve is non-zero but
		// smaller than the shortfall; the magazine is then set to the reserve count.
		if (BulletsToReload!=0)
		if (WeaponSlot==10 || WeaponSlot==11)
		if (UMItems.Item[39]!=0)
		if (UMItems.Item[39]>=BulletsToReload)
		{
		UMItems.Item[39]=UMItems.Item[39]-BulletsToReload;
    	Connector.BulletsInMagazine=Connector.BulletsInMagazine+BulletsToReload;
		}
		else
		{
		Connector.BulletsInMagazine=UMItems.Item[39];
		UMItems.Item[39]= 0;
		}
	
	
	}
	
	public virtual void OnDisable ()
	{
		// On disable, loaded rounds go back to reserve item 39 and the hands are emptied.
		UMItems.Item[39]=UMItems.Item[39]+Connector.BulletsInMagazine;
		Connector.BulletsInMagazine=0;
		WeaponSlot=0;
	}
	///////End gun functions
    public virtual void Main ()
	{
	}
}
