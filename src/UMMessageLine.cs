/*
 * Draws two IMGUI message forms: a timed line near the bottom of the screen and a centred box that
 * sets UMStats.CustomPause until a button closes it. The static ShowMsg, ShowMsgBox and ShowOptBox
 * only set shared fields. Update counts the line's timer down, and OnGUI draws whatever those
 * fields describe on each GUI pass. Start takes Ramk2D and LocalGUI from UMStats.RTe and
 * UMStats.AMG, so UMStats.Awake must have filled them first.
 */
using UnityEngine;
[System.Serializable]
public class UMMessageLine : MonoBehaviour {
	[System.NonSerialized]
	public static string textStreeng = "";
	[System.NonSerialized]
	public static string textStreengBox = "";
	[System.NonSerialized]
	public static float MassageTimer;
	Rect MsgLine;
	[System.NonSerialized]
	public static bool ShowingBox;
	Rect ShowingBoxR;
	Rect ShowingBoxButtonR;
	Rect ShowingBoxTextR;
	Texture2D Ramk2D;
	[System.NonSerialized]
	public static bool ShowinOptBox;
	Rect ShowingOptBoxButtonR;
	Rect ShowingOptBoxButton1R;
	GUIStyle LocalGUI;

	[System.NonSerialized]
	public static bool LevelLoad; [System.NonSerialized]
	public static string LevelLoadName = "";
	public virtual void  Awake (){
		// The text is static and outlives scene loads, so clearing it here stops an old line from
		// carrying over into the new scene.
		textStreeng = "";
	}
	public virtual void  Start (){
		ShowingBox = false;
		Ramk2D = UMStats.RTe;
		LocalGUI = UMStats.AMG;
		// Each rectangle is a fraction of the screen taken once here. On 1920×1080 the line sits
		// at (96, 918) and measures 1728×108, and a later resize does not move it.
		MsgLine = new Rect(Screen.width * 0.05f,Screen.height * 0.85f, Screen.width  *0.9f,Screen.height  *0.1f);
		ShowingBoxR = new Rect(Screen.width * 0.3f,Screen.height * 0.3f, Screen.width  *0.4f,Screen.height  *0.4f);
		ShowingBoxButtonR = new Rect(Screen.width * 0.35f,Screen.height * 0.6f, Screen.width  *0.1f,Screen.height  *0.1f);
		ShowingOptBoxButtonR = new Rect(Screen.width * 0.55f,Screen.height * 0.6f, Screen.width  *0.1f,Screen.height  *0.1f);
		ShowingOptBoxButton1R = new Rect(Screen.width * 0.33f,Screen.height * 0.6f, Screen.width  *0.1f,Screen.height  *0.1f);
		ShowingBoxTextR = new Rect(Screen.width * 0.33f,Screen.height * 0.33f, Screen.width  *0.34f,Screen.height  *0.34f);
	}
	public virtual void  Update (){
		if(MassageTimer > 0){ MassageTimer -= 1 * Time.deltaTime;}
	}
	public static  void  ShowMsg ( int NoMessage  ){
		MassageTimer = 10;
		// Only codes 1 and 100 change the text; any other code still restarts the 10-second timer
		// over the previous line.
		if(NoMessage == 1){ textStreeng = UMLang.LockedT;}
		if(NoMessage == 100){ textStreeng = UMLang.Tutorial_1;}
	}
	public static  void  ShowMsg ( string StringM  ){
		MassageTimer = 10;
		textStreeng = StringM;
	}
	public virtual void  OnGUI (){
		if(MassageTimer > 0){  GUI.Label(MsgLine, textStreeng, UMStats.SWLO);}
		if(ShowingBox == true){
			GUI.DrawTexture(ShowingBoxR, Ramk2D);
			GUI.Label(ShowingBoxTextR, textStreengBox, UMStats.SWLO);
			// A plain box shows OK alone; the option box replaces it with No at 55% of the width
			// and Yes at 33%.
			if(ShowinOptBox == false){
				if(GUI.Button(ShowingBoxButtonR, "OK", LocalGUI)){ ShowingBox = false; UMStats.CustomPause = false;}
			}
			if(ShowinOptBox == true){
				if(GUI.Button(ShowingOptBoxButtonR, UMLang.No, LocalGUI)){ ShowingBox = false; ShowinOptBox = false; UMStats.CustomPause = false; LevelLoad = false;}
				if(GUI.Button(ShowingOptBoxButton1R, UMLang.Yes, LocalGUI)){
					ShowingBox = false; ShowinOptBox = false; UMStats.CustomPause = false;
					// The scene loads only when LevelLoad was set before the box opened; No clears
					// it, so a later Yes on another box loads nothing.
					if(LevelLoad == true){ShowingBox = false; ShowinOptBox = false; UMStats.CustomPause = false; LevelLoad = false; Application.LoadLevel(LevelLoadName);}
				}
			}
		}
		
	}
	public static  void  ShowMsgBox ( string StringMB  ){
		ShowingBox = true;
		textStreengBox = StringMB;
		UMStats.CustomPause = true;
		ShowinOptBox = false;
	}
	public static  void  ShowOptBox ( string StringMB  ){
		ShowingBox = true;
		ShowinOptBox = true;
		textStreengBox = StringMB;
		UMStats.CustomPause = true;
	}
}
