/*
 * Copies the inspector-assigned scene names, flags, textures and GUI styles into static fields in
 * Awake so static code elsewhere can reach them, and holds shared flags such as the pause states.
 * Unity runs every Awake in a loaded scene before any Start, so UMMessageLine.Start can read the
 * RTe and AMG values filled here.
 */
using UnityEngine;
[System.Serializable]
public class UMStats : MonoBehaviour {
	public string MainSceneName = "";
	public string MainMenuName = "";
	public bool UsingSaveLoad = true;
	public int ItemsInStore = 0;
	public Texture2D GoldenStar;
	[System.NonSerialized]
	public static Texture2D GSt;
	public Texture2D RamTexture;
	[System.NonSerialized]
	public static Texture2D RTe;
	public Texture2D GearPic;
	[System.NonSerialized]
	public static Texture2D GPc;
	public Texture2D ButtonPic;
	[System.NonSerialized]
	public static Texture2D BPc;
	[System.NonSerialized]
	public static int UsedDynamicWarpDoor = -1;
	[System.NonSerialized]
	public static int StIt;
	[System.NonSerialized]
	public static bool Paused;
	[System.NonSerialized]
	public static int Lang;
	[System.NonSerialized]
	public static int Platform;
	[System.NonSerialized]
	public static int Sens;
	[System.NonSerialized]
	public static int UsedWarpDoor;
	[System.NonSerialized]
	public static bool ResetItems;
	[System.NonSerialized]
	public static bool CutSc; [System.NonSerialized]
	public static bool CustomPause;
	public GUIStyle SmallLetters;
	[System.NonSerialized]
	public static GUIStyle SLO;
	public GUIStyle LargeLetters;
	[System.NonSerialized]
	public static GUIStyle LLO;
	public GUIStyle SmallWhiteLetters;
	[System.NonSerialized]
	public static GUIStyle SWLO;
	public GUIStyle InactiveMenGUI;
	[System.NonSerialized]
	public static GUIStyle IMG;
	public GUIStyle ActiveMenGUI;
	[System.NonSerialized]
	public static GUIStyle AMG;
	public GUIStyle EmptyGUI;
	[System.NonSerialized]
	public static GUIStyle EGUI;
	[System.NonSerialized]
	public static string MSN = "", MMN = "";
	[System.NonSerialized]
	public static bool USL = true;
	public virtual void  Awake (){
		// Font sizes scale with screen height and are truncated to int. At a height of 1080, small
		// letters get 43, large 216, both menu styles 97 and small white letters 54.
		SmallLetters.fontSize = (int)(Screen.height * 0.04f); LargeLetters.fontSize = (int)(Screen.height * 0.2f); InactiveMenGUI.fontSize = (int)(Screen.height * 0.09f);
		ActiveMenGUI.fontSize = (int)(Screen.height * 0.09f); SmallWhiteLetters.fontSize = (int)(Screen.height * 0.05f);
		CustomPause = false; USL = UsingSaveLoad; StIt = ItemsInStore; BPc = ButtonPic; GSt = GoldenStar; RTe = RamTexture; GPc = GearPic; AMG = ActiveMenGUI; MMN = MainMenuName; IMG = InactiveMenGUI;
		SWLO = SmallWhiteLetters; EGUI = EmptyGUI; LLO = LargeLetters; MSN = MainSceneName; SLO = SmallLetters;
	}
	/// <summary>
	/// Paused and CutSc are cleared when this component starts, while CustomPause is cleared
	/// earlier, in Awake.
	/// </summary>
	public  virtual void  Start (){ Paused = false; CutSc = false;}
}
