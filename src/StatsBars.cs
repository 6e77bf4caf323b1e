/*
 * Draws the player's status bars: a frame texture per row, with a fill line over it whose width
 * follows a value from UMHar. The Indicators mode chooses the values shown: HP only, HP with mana
 * and experience, car HP with gasoline, or HP with water and food. Start lays out the frames in a
 * small or a large layout. Update recomputes fill widths through ShowIndicators and, in the
 * food-and-water mode, slowly regenerates HP; OnGUI draws the result. Bars is static, so the last
 * instance to start sets the layout for all.
 */
using System;
using UnityEngine;

[Serializable]
public class StatsBars : MonoBehaviour
{
	/// <summary>
	/// Frame rects for up to four rows; row index 3 is used only for the score label.
	/// </summary>
	[NonSerialized]
	public static Rect[] Bars = new Rect[4];

	private Rect FirstBarLine;

	private Rect SecondBarLine;

	private Rect ThirdBarLine;

	private Rect SkillPointsR;

	public bool LargeIndicators;

	public Texture2D BarTexture;

	public Texture2D HPLineTexture;

	public Texture2D MPLineTexture;

	public Texture2D XPLineTexture;

	public Texture2D SkillPoints;

	private float ShowHP;

	private float ShowMP;

	private float ShowXP;

	/// <summary>
	/// One hundredth of each maximum, used to turn a current value into a percentage.
	/// </summary>
	private float OnePercent;

	private float OnePercent_1;

	private float OnePercent_2;

	public bool Score;

	/// <summary>
	/// Chooses which rows appear; in every mode, rows two and three reuse the MP and XP line
	/// textures.
	/// </summary>
	public Mode Indicators;

	public void Start()
	{
	    if (!LargeIndicators)
	    {
	       Bars[0] = new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.23f, Screen.width * 0.021f);
	       Bars[1] = new Rect(Screen.width * 0.01f, Screen.height * 0.05f, Screen.width * 0.23f, Screen.width * 0.021f);
	       Bars[2] = new Rect(Screen.width * 0.01f, Screen.height * 0.09f, Screen.width * 0.23f, Screen.width * 0.021f);
	       Bars[3] = new Rect(Screen.width * 0.01f, Screen.height * 0.13f, Screen.width * 0.23f, Screen.width * 0.021f);
	       SkillPointsR = new Rect(Screen.width * 0.01f + Screen.width * 0.24f, Screen.height * 0.09f, Screen.width * 0.021f, Screen.width * 0.021f);
	    }
	    else
	    {
	        Bars[0] = new Rect(Screen.width * 0.1f, Screen.height * 0.01f, Screen.width * 0.46f, Screen.width * 0.04f);
	        Bars[1] = new Rect(Screen.width * 0.1f, Screen.height * 0.09f, Screen.width * 0.46f, Screen.width * 0.04f);
	        Bars[2] = new Rect(Screen.width * 0.1f, Screen.height * 0.19f, Screen.width * 0.46f, Screen.width * 0.04f);
	        Bars[3] = new Rect(Screen.width * 0.1f, Screen.height * 0.29f, Screen.width * 0.46f, Screen.width * 0.04f);
	        // The skill point icon sits just right of the bars in both layouts.
	        SkillPointsR = new Rect(Screen.width * 0.1f + Screen.width * 0.47f, Screen.height * 0.09f, Screen.width * 0.04f, Screen.width * 0.04f);    	
	    }   
	}

	public void Update()
	{
	    if (!LargeIndicators)
	    {
	        // A full value gives 100 times 0.002, which is 0.2 of the screen width. The fill then
	        // ends at 0.225, inside a frame that ends at 0.24; half HP gives 0.1.
	        ShowIndicators(0.002f);
	        FirstBarLine = new Rect(Screen.width * 0.025f, Screen.height * 0.016f, Screen.width * ShowHP, Screen.width * 0.014f);
	        SecondBarLine = new Rect(Screen.width * 0.025f, Screen.height * 0.055f, Screen.width * ShowMP, Screen.width * 0.014f);
	        ThirdBarLine = new Rect(Screen.width * 0.025f, Screen.height * 0.098f, Screen.width * ShowXP, Screen.width * 0.014f);
	    }
	    else
	    {
	        // In the large layout a full value gives 0.4 of the screen width, so the fill ends at
	        // 0.53, inside a frame that ends at 0.56.
	        ShowIndicators(0.004f);
	        FirstBarLine = new Rect(Screen.width * 0.13f, Screen.height * 0.0151f, Screen.width * ShowHP, Screen.width * 0.03f);
	        SecondBarLine = new Rect(Screen.width * 0.13f, Screen.height * 0.0951f, Screen.width * ShowMP, Screen.width * 0.03f);
	        ThirdBarLine = new Rect(Screen.width * 0.13f, Screen.height * 0.1951f, Screen.width * ShowXP, Screen.width * 0.03f); 
	    }
		// HP regenerates at 0.2 per second, but only while food and water are both above 0 and HP
		// is below its maximum.
		if (UMHar.PlayerFood > 0 && UMHar.PlayerWater > 0 && UMHar.PlayerHP < UMHar.PlayerMaxHP && Indicators == Mode.HP_Food_Water)
		{
			UMHar.PlayerHP += 0.2f * Time.deltaTime;
		}
	}

	public void OnGUI()
	{
        // The HP frame is drawn in every mode. Labels appear only in the small layout; the large
        // layout draws none.
        GUI.DrawTexture(Bars[0], BarTexture);
		if (UMHar.PlayerHP > 0)
		{
		    GUI.DrawTexture(FirstBarLine, HPLineTexture);
		}
	    if (!LargeIndicators)
	    {    
	        GUI.Label(Bars[0], "HP", UMStats.SLO);
	    }
		// Every mode except HP-only gets a second frame; its fill and label depend on the mode
		// checks below.
		if (Indicators != Mode.HP)
		{
		    GUI.DrawTexture(Bars[1], BarTexture);
		}
		if (Indicators == Mode.HP_MP_Exp)
		{
			if (UMHar.PlayerMP > 0)
			{
			    GUI.DrawTexture(SecondBarLine, MPLineTexture);
			}
			if (!LargeIndicators)
			{
				GUI.Label(Bars[1], UMLang.ManaT, UMStats.SLO);
			}
		}
		if (Indicators == Mode.CarHP_Gasoline)
		{
			if (UMHar.PlayerCarGas > 0)
			{
			    GUI.DrawTexture(SecondBarLine, MPLineTexture);
			}
			if (!LargeIndicators)
			{
				GUI.Label(Bars[1], UMLang.Gas, UMStats.SLO);
			}
		}
		if (Indicators == Mode.HP_Food_Water)
		{
			if (UMHar.PlayerWater > 0)
			{
			    GUI.DrawTexture(SecondBarLine, MPLineTexture);
			}
			if (!LargeIndicators)
			{
				GUI.Label(Bars[1], UMLang.Water, UMStats.SLO);
			}
			// The score uses the fourth row and appears only in the food-and-water mode with the
			// small layout.
			if (Score && !LargeIndicators)
			{
				GUI.Label(Bars[3], UMLang.Score + ": " + UMHar.CurrScore, UMStats.SWLO);
			}
		}
		// The skill point icon beside the rows appears whenever free points remain, but only in
		// this mode.
		if (Indicators == Mode.HP_MP_Exp)
		{
			if (UMHar.FreeSkillPoints > 0)
			{
			    GUI.DrawTexture(SkillPointsR, SkillPoints);
			}
		    GUI.DrawTexture(Bars[2], BarTexture);
		    if (UMHar.CurrentExp > 0)
		    {
		        GUI.DrawTexture(ThirdBarLine, XPLineTexture);
		    }
		    if (!LargeIndicators)
		    {
              GUI.Label(Bars[2], UMLang.Exp, UMStats.SLO);
		    }
		}
		if (Indicators == Mode.HP_Food_Water)
		{
		    GUI.DrawTexture(Bars[2], BarTexture);
			if (UMHar.PlayerFood > 0)
			{
			    GUI.DrawTexture(ThirdBarLine, XPLineTexture);
			}
			if (!LargeIndicators)
			{
               GUI.Label(Bars[2], UMLang.Food, UMStats.SLO);
		    }
		}
	}

	/// <summary>
	/// Each width is the value divided by one hundredth of its maximum, times Scale. For example,
	/// HP 50 of 200 gives 50 / 2 = 25, and 25 times 0.002 is 0.05 of the screen width. Widths that
	/// the current mode does not set keep their last values.
	/// </summary>
	public void ShowIndicators(float Scale)
	{
		if (Indicators == Mode.HP || Indicators == Mode.HP_MP_Exp || Indicators == Mode.HP_Food_Water)
		{
			OnePercent = UMHar.PlayerMaxHP / 100;
			ShowHP = UMHar.PlayerHP / OnePercent * Scale;
		}
		if (Indicators == Mode.HP_MP_Exp)
		{ 
		    OnePercent_1 = UMHar.PlayerMaxMP / 100;
		    ShowMP = UMHar.PlayerMP / OnePercent_1 * Scale;
		    OnePercent_2 = UMHar.ExpToNextLevel / 100;
		    ShowXP = UMHar.CurrentExp / OnePercent_2 * Scale;
		}
		if (Indicators == Mode.CarHP_Gasoline)
		{
		    OnePercent = UMHar.PlayerCarMaxHP / 100;
		    ShowHP = UMHar.PlayerCarHP / OnePercent * Scale;
		    OnePercent_1 = UMHar.PlayerCarMaxGas / 100;
		    ShowMP = UMHar.PlayerCarGas / OnePercent_1 * Scale;
		}
		if (Indicators == Mode.HP_Food_Water)
		{
		    OnePercent_1 = UMHar.PlayerMaxWater / 100;
		    ShowMP = UMHar.PlayerWater / OnePercent_1 * Scale;
		    OnePercent_2 = UMHar.PlayerMaxFood / 100;
		    ShowXP = UMHar.PlayerFood / OnePercent_2 * Scale;
		}
	}
}
