/*
 * Shows a label in the player's language under an object's horizontal screen position while its
 * renderer can be seen. Start caches the main camera and transform, Update turns the world
 * position into a screen rectangle, and OnGUI draws only while the visibility flag is set.
 */
using UnityEngine;

[System.Serializable]
public class FloatingTxt : MonoBehaviour
{
	public string FloatingTextENG = "";
	public string FloatingTextRUS = "";
	
	private GameObject Point;
	private Transform PointT;
	private Vector3 ScreenPos;
	private Rect OnScreen;
	private bool OnLook;
	private Camera MainCam;

	[System.NonSerialized]
	public static string FlT = "_";
	
	public virtual void Start(){
		Point = gameObject;
		PointT = Point.transform;
		MainCam = Camera.main;
	}
	
	public virtual void Update(){
		ScreenPos = MainCam.WorldToScreenPoint(PointT.position);
		// Only x follows the object; the label always sits at half screen height.
		OnScreen = new Rect(ScreenPos.x, Screen.height*0.5f, Screen.width*0.3f, Screen.height*0.1f);
	}
		
	public virtual void OnGUI()	{
		if (OnLook == true){
		// Language 0 shows the English text and 1 the Russian; other values draw nothing.
		if(UMStats.Lang == 0){GUI.Label(OnScreen, FloatingTextENG, UMStats.SWLO);}
		if(UMStats.Lang == 1){GUI.Label(OnScreen, FloatingTextRUS, UMStats.SWLO);}
		}
	}
	
	public virtual void OnBecameVisible(){
		OnLook = true;
	}
	
	public virtual void OnBecameInvisible(){
		OnLook = false;
	}
}
