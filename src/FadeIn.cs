/*
 * Draws a full-screen background with text over each scene and fades it away, then back in to end
 * the level. Start pauses the game and resets the shared statics, and Update counts up to about
 * two seconds before calling FadeInOut(0) and unpausing. Update then eases the static alpha toward
 * Target, and OnGUI draws everything with that alpha. Any script can set the static text fields or
 * call FadeInOut(1); once alpha reaches 1 again, LevelEnd shows a button that loads
 * LevelToLoadAfterFadeout.
 */
using UnityEngine;

[System.Serializable]
public class FadeIn : MonoBehaviour
{
	public string LevelToLoadAfterFadeout = "";
	public Texture2D background;
	private Rect AllScreen;
	public string LeftBottomCornerText = "";
	private Rect LeftBottomCornerTextR;
	public string CentralText = "";
	private Rect CentralTextR;
	public string UpperHead = "";
	private Rect UpperHeadR;
	public string DownButton = "";
	private Rect DownButtonR;
	
	/// <summary>
	/// Static, so they outlive a scene load, which is why Start resets them.
	/// </summary>
	[System.NonSerialized]
	public static float TimerUp = 0;
	[System.NonSerialized]
	public static bool LevelBegin = false;
	[System.NonSerialized]
	public static bool LevelEnd = false;
	[System.NonSerialized]
	public static float Target = 0;
	
	/// <summary>
	/// When set to a non-null value, these replace the matching inspector text on the next Update;
	/// null leaves that text as it is.
	/// </summary>
	[System.NonSerialized]
	public static string LBCT = null;
	[System.NonSerialized]
	public static string CTex = null;
	[System.NonSerialized]
	public static string UHea = "";
	[System.NonSerialized]
	public static string DoBu = "";
	
	[System.NonSerialized]
	public static float alpha = 1;
	
	public virtual void Awake(){
		// Starts each scene fully covered, whatever alpha the previous scene left behind.
		alpha = 1;
	}
	
	public virtual void Start(){
	
		UMStats.Paused = true;
		LevelBegin = false;
		LevelEnd = false;
		TimerUp = 0;
		Target = 0;
		DownButton = "";
		UpperHead = "";
		UHea = "";
	
		AllScreen = new Rect(0,0, Screen.width, Screen.height);
		CentralTextR = new Rect(Screen.width*0.3f, Screen.height*0.4f, Screen.width*0.6f, Screen.height*0.2f);
		LeftBottomCornerTextR = new Rect(Screen.width*0.01f, Screen.height*0.9f, Screen.width*0.5f, Screen.height*0.1f);
		UpperHeadR = new Rect(Screen.width*0.2f, Screen.height*0.1f, Screen.width*0.6f, Screen.height*0.1f);
		DownButtonR = new Rect(Screen.width*0.2f, Screen.height*0.8f, Screen.width*0.6f, Screen.height*0.1f);
	}
		
	public virtual void Update(){
		if (!LevelBegin){
			// This adds the fixed step rather than frame time, so the count goes by frames: with a
			// 0.02 fixed step each frame adds 0.018 and passes 2 after 112 frames.
			TimerUp += 0.9f*Time.fixedDeltaTime;
		}
		
		if (LBCT != null){if (LeftBottomCornerText != LBCT){LeftBottomCornerText = LBCT;}}
		if (CTex != null){if (CentralText != CTex){CentralText = CTex;}}
		if (UHea != null){if (UpperHead != UHea){UpperHead = UHea;}}
		if (DoBu != null){if (DownButton != DoBu){DownButton = DoBu;}}
		
		if (TimerUp > 2 && !LevelBegin)	{
			FadeInOut(0);
			LevelBegin = true;
			UMStats.Paused = false;
			UMStats.CustomPause = false;
		}
		
		if (LevelBegin == true){
			// Fading out: with alpha 1, Target 0 and a 0.02 frame, the step is 0.008, so alpha
			// becomes 0.992; it snaps to Target once within 0.1.
			if (Target < alpha)	{
				if (alpha > Target+0.1f){
				alpha = Mathf.Lerp(alpha, Target, (0.4f*Time.deltaTime));}
				else{alpha = Target;}
			}
			
			// Fading in ends the level: snapping to Target also flags a cut scene and LevelEnd,
			// which shows the continue button.
			if (Target > alpha)	{
				if (alpha < Target-0.1f){
				alpha = Mathf.Lerp(alpha, Target, (0.7f*Time.deltaTime));}
				else{
					alpha = Target;
					UMStats.CutSc = true;
					LevelEnd = true;
				}
			}
		}
	}
	
	public virtual void OnGUI()	{
		// A low depth draws this over other OnGUI scripts.
		GUI.depth = -1000;
		// Only alpha changes, so the fade applies to the texture, labels and button alike.
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		GUI.DrawTexture(AllScreen, background);
		GUI.Label(LeftBottomCornerTextR, LeftBottomCornerText, UMStats.SWLO);
		GUI.Label(CentralTextR, CentralText, UMStats.SWLO);
		GUI.Label(UpperHeadR, UpperHead, UMStats.IMG);
		
		if (LevelEnd == true){
			DownButton = UMLang.Continue;
			if (GUI.Button(DownButtonR, DownButton, UMStats.AMG)){
				Application.LoadLevel(LevelToLoadAfterFadeout);
			}
		}
	}
	
	public static void FadeInOut(float TargetF)	{
		Target = TargetF;
	}
}
