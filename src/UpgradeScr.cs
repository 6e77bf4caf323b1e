/*
 * Draws a modal upgrade screen whenever the static flag f is set. Each frame it stacks rows
 * through DrawRect: a parts-priced upgrade for quest 10, another for quest 9, and a max-health
 * upgrade paid in food cans. Levels are stored as quest values through UMQuests. Buying deducts
 * the items, while a shortfall switches the side text to a matching message. Continue clears f and
 * UMStats.CustomPause to close the screen.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeScr : MonoBehaviour
{
	Rect Buttons;
	GUIStyle LocalGUI;
	GUIStyle LocalText;
	Rect ContinR;
	Rect UpgradeScrR;                              
	/// <summary>
	/// Static switch that shows the screen; the Continue button clears it.
	/// </summary>
	public static bool f=false;                                           
	Texture2D Ramk2D;
	Texture2D Gear2D;
	Rect GearR;
	Rect GearQR;
	
	int TextState=0;
	Rect TextR;
	
	public Texture2D Crate2D;
	public Texture2D Shkaf2D;
	public Texture2D Can2D;
	
	Rect Upgrades_1R;
	
	int LevelUp=0;
	int LevelUp_1=0;
	
	
	float UpgrHi = 0.1f;
	
	Rect Upgrade_ArmR;
	Rect Upgrade_ArmTR;
	
    public virtual void Start ()
	{
		LocalGUI=UMStats.AMG;
		Buttons=new Rect(Screen.width*0.6f,Screen.height*0.4f,Screen.width*0.3f,Screen.height*0.1f);
		ContinR=new Rect(Screen.width*0.2f,Screen.height*0.8f,Screen.width*0.6f,Screen.height*0.1f);                                             
		UpgradeScrR=new Rect(Screen.width*0.05f,Screen.height*0.05f,Screen.width*0.9f,Screen.height*0.9f);
		TextR=new Rect(Screen.width*0.55f,Screen.height*0.05f,Screen.width*0.4f,Screen.height*0.9f);
		GearR=new Rect(Screen.width*0.7f,Screen.height*0.1f,Screen.width*0.1f,Screen.width*0.1f);
		
		GearQR=new Rect(Screen.width*0.78f,Screen.height*0.1f,Screen.width*0.1f,Screen.width*0.1f);
		
		Ramk2D=UMStats.RTe;
		LocalText=UMStats.SWLO;
		Gear2D=UMStats.GPc;
		
	}
    public virtual void OnGUI ()
	{
	if(f==true)
	{
		
		GUI.DrawTexture(UpgradeScrR,Ramk2D);
		GUI.DrawTexture(GearR,Gear2D);
		
		// LevelUp is the next level to buy; the row stays visible until quest 10 reaches 10, and
		// quest 9 until 5.
		LevelUp=UMQuests.CheckQuest(10)+1;
		LevelUp_1=UMQuests.CheckQuest(9)+1;
		
		// Reset on every GUI pass, so rows always stack from 10% of screen height and each
		// DrawRect moves down 17%.
		UpgrHi=0.1f;          
		if(UMQuests.CheckQuest(10)!=10)
		{
			DrawRect ();
			GUI.DrawTexture(Upgrades_1R,Crate2D);
			GUI.Label(Upgrade_ArmTR,UMLang.LevelT + " " + LevelUp + " " + UMLang.Upgr_11 + UMLang.PriceT + (LevelUp*5) + " " + UMLang.PartsT,LocalText);
			// The button uses the rect DrawRect has just computed for this row, so each row's
			// click area differs even though the field is shared.
			if(GUI.Button(Upgrade_ArmR,"",LocalGUI))
				if(UMItems.Item[38]>((LevelUp*5)-1))
				{
					UMQuests.SetQuest(10,LevelUp);
					UMItems.Item[38]=UMItems.Item[38] - (LevelUp*5);
				}
				else
				{
					TextState=1;
				}
		}
		if(UMQuests.CheckQuest(9)!=5)
		{
			DrawRect ();
			GUI.DrawTexture(Upgrades_1R,Shkaf2D);
			GUI.Label(Upgrade_ArmTR,UMLang.LevelT + " " + LevelUp_1 + " " + UMLang.Upgr_12 + UMLang.PriceT + (LevelUp_1*5) + " " + UMLang.PartsT,LocalText);
			if(GUI.Button(Upgrade_ArmR,"",LocalGUI))
				if(UMItems.Item[38]>((LevelUp_1*5)-1))
				{
					UMQuests.SetQuest(9,LevelUp_1);
					UMItems.Item[38]=UMItems.Item[38] - (LevelUp_1*5);
					// Res_2 tracks quest 9 at 25 per level, so level 2 gives 50.
					TheBunker.Res_2=25*UMQuests.CheckQuest(9);
				}
				else
				{
					TextState=1;
				}
		}
		
		// Each purchase adds 25 max HP for 10 cans (item 20), offered while max HP is below 300.
		if((UMHar.PlayerMaxHP<300))
		{
			DrawRect ();
			GUI.DrawTexture(Upgrades_1R,Can2D);
			GUI.Label(Upgrade_ArmTR,UMLang.UpgradeHealth + UMLang.PriceT + "10 " + UMLang.CansFood ,LocalText);
			if(GUI.Button(Upgrade_ArmR,"",LocalGUI))
				if(UMItems.Item[20]>=10)
				{
					UMHar.PlayerMaxHP=UMHar.PlayerMaxHP+25;
					UMItems.Item[20]=UMItems.Item[20] - 10;
				}
				else
				{
					TextState=2;
				}
		}
		GUI.Label(GearQR,"- "+UMItems.Item[38],LocalText);
		
		if(GUI.Button(ContinR,UMLang.Continue,LocalGUI))
				{
					UMStats.CustomPause=false;
					f=false;
				}
		// TextState picks the side text: 0 is the intro, 1 is a parts shortage, 2 is a can
		// shortage.
		if(TextState==0) GUI.Label(TextR,UMLang.Upgr_1,LocalText);
		if(TextState==1) GUI.Label(TextR,UMLang.Upgr_noten + UMLang.PartsT,LocalText);
		if(TextState==2) GUI.Label(TextR,UMLang.Upgr_noten + UMLang.CansFood,LocalText);
	}
	}
	
	/// <summary>
	/// Lays out one row at the current UpgrHi, draws its frame, then advances UpgrHi for the next
	/// row.
	/// </summary>
	public virtual void DrawRect ()
	{
		Upgrades_1R=new Rect(Screen.width*0.1f,Screen.height*UpgrHi,Screen.width*0.1f,Screen.width*0.1f);
		Upgrade_ArmR=new Rect(Screen.width*0.08f,Screen.height*UpgrHi,Screen.width*0.5f,Screen.height*0.17f);
		Upgrade_ArmTR=new Rect(Screen.width*0.2f,Screen.height*UpgrHi,Screen.width*0.38f,Screen.height*0.17f);
		GUI.DrawTexture(Upgrade_ArmR,Ramk2D);
		UpgrHi=UpgrHi+0.17f;
	}
    public virtual void Main ()
	{
	}
}
