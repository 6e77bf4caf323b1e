/*
 * Runs the pause and death menus and keeps Time.timeScale in step with the shared pause flags.
 * Update toggles pause on Escape, freezes or resumes time, and counts down to the death menu once
 * player HP drops below 1. OnGUI draws the pause menu while paused, or the death menu instead,
 * which also stores a new top score.
 */
using UnityEngine;

[System.Serializable]
public class InGameMen : MonoBehaviour
{
	private int PressDelay;
	private Rect RamMenR;
	private Rect PauseR;
	private Rect ContR;
	private Rect SaveGameR;
	private Rect ExitR;
	public bool InGameSaveOption = false;
	public bool DeathMen = true;
	private int DeathDelay = 1;
	[System.NonSerialized]
	public static bool DeathMenShow = false;
	public GUIStyle MenGUI;
	[System.NonSerialized]
	public static GUIStyle LargeMen;

	public virtual void Start(){
		DeathMenShow = false;
		DeathDelay = 1;
		// Font size follows screen height: on a 1080-pixel screen it is 97.
		MenGUI.fontSize = (int)(Screen.height*0.09f);
		LargeMen = UMStats.LLO;
		
		RamMenR = new Rect(Screen.width*0.33f, Screen.height*0.2f, Screen.width*0.33f, Screen.height*0.6f);
		PauseR = new Rect(Screen.width*0.33f, Screen.height*0.09f, Screen.width*0.33f, Screen.height*0.1f);
		ContR = new Rect(Screen.width*0.33f, Screen.height*0.21f, Screen.width*0.33f, Screen.height*0.1f);
		SaveGameR = new Rect(Screen.width*0.33f, Screen.height*0.32f, Screen.width*0.33f, Screen.height*0.1f);
		ExitR = new Rect(Screen.width*0.33f, Screen.height*0.66f, Screen.width*0.33f, Screen.height*0.1f);
	}
	
	public virtual void Update(){
		// Counts down one per frame, so Escape is ignored for 50 frames after each toggle.
		if (PressDelay != 0){PressDelay --;}
		
		// Escape does nothing during a cut scene.
		if (Input.GetKeyDown(KeyCode.Escape) && PressDelay == 0 && UMStats.CutSc != true){
			PressDelay = 50;
			if (UMStats.Paused == true){UMStats.Paused = false;}
			else{UMStats.Paused = true;}
		}
		
		// Time resumes only when neither pause flag is set; either flag freezes it.
		if (UMStats.Paused == false && Time.timeScale == 0 && UMStats.CustomPause == false){Time.timeScale = 1;}
		if (UMStats.Paused == true || UMStats.CustomPause == true){Time.timeScale = 0;}
		
		if (DeathMen == true && UMHar.PlayerHP < 1)	{
			// The int cast truncates: from 1, 1 - 0.9*0.02 gives 0.982, which becomes 0, so the
			// death menu shows on the following frame.
			if (DeathDelay > 0) {DeathDelay = (int)(DeathDelay - 0.9f*Time.deltaTime);}
			else{DeathMenShow = true;}
		}
	}

	public virtual void OnGUI()	{			
		if (UMStats.Paused == true && DeathMenShow == false){
		
			GUI.DrawTexture(RamMenR, UMStats.RTe);
		
			// Used as a title; clicking it does nothing.
			if(GUI.Button(PauseR, UMLang.Pause, LargeMen)){
			}
			
			if(GUI.Button(ContR, UMLang.Continue, MenGUI)){
				UMStats.Paused = false;
			}
			
			if (InGameSaveOption == true){
				if(GUI.Button(SaveGameR, UMLang.SaveGame, MenGUI)){
					UMSaveLoad.SavePlayer();
					UMStats.Paused = false;
				}
			}
			
			if(GUI.Button(ExitR, UMLang.Exit, MenGUI)){
				Application.LoadLevel(UMStats.MMN);
			}
		}
	
		if (DeathMenShow == true){
			// Keeps the game paused under the death menu; this branch runs on every OnGUI call
			// while the flag holds.
			UMStats.Paused = true;
			if(UMHar.CurrScore > UMHar.TopScore){
				// Writes whenever the current score beats the stored top score.
				PlayerPrefs.SetFloat("TopScore", UMHar.CurrScore);
			}

			GUI.DrawTexture(RamMenR, UMStats.RTe);
		
			if(GUI.Button(PauseR, UMLang.Death, LargeMen)){
			}
			
			if(GUI.Button(ExitR, UMLang.Exit, MenGUI)){
				Application.LoadLevel(UMStats.MMN);
			}
		}
	}
}
