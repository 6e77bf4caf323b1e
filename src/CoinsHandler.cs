/*
 * Keeps coin totals, item counts, best level scores and collected-coin flags in static fields,
 * loads them from PlayerPrefs in Awake and writes each change back at once. Other scripts call the
 * static methods to add, spend, buy or sell, and UpgradeScr draws a purchase panel with rectangles
 * laid out in Start. OnGUI shows the main or the alternate total in a corner frame, depending on
 * Stat.MenState. The static sprites, texts and rects are copied from an instance, so one instance
 * must have run Awake and Start before those statics are used.
 */
using System;
using UnityEngine;

[Serializable]
public class CoinsHandler : MonoBehaviour
{
	Rect ConsValR = new Rect();
	public GUIStyle LocalGUI;
	
	//ScoreLabels
	public Texture2D Ramka;
	public Texture2D CoinPic;
	
	[NonSerialized]
	public static Texture2D CoinPicS;
	public Texture2D CoinAltPic;
	[NonSerialized]
	public static Texture2D CoinAltPicS;
	public int ShowAtMenState = 0;
	public int ShowAltAtMenState = 0;
	/// <summary>
	/// Indexed by Stat.Lang, so it has one entry for language 0 and one for language 1.
	/// </summary>
	public string[] CantBuyUpgradeText = new string[2];
	
	Rect RamkaR = new Rect();
	
	[NonSerialized]
	public static string[] CantBuyUpgradeTextS = new string[2];
	
	[NonSerialized]
	public static Rect UpgrTextR = new Rect();
	[NonSerialized]
	public static Rect UpgradeTextR = new Rect();
	[NonSerialized]
	public static Rect NoEnTR = new Rect();
	[NonSerialized]
	public static Rect NoEnPR = new Rect();
	[NonSerialized]
	public static Rect BuyButtonR = new Rect();
	
	
	//Profile Related values
	[NonSerialized]
	public static int[] Item = new int[10];
	[NonSerialized]
	public static int CurScore = 0;
	[NonSerialized]
	public static int CoinsTotal = 0;
	[NonSerialized]
	public static int AlterCoinsTotal = 0;
	
	[NonSerialized]
	public static int[] LevelScore = new int[20];
	[NonSerialized]
	public static int Counter = 20;
	
	/// <summary>
	/// Counts down the loop in Awake. Starting at 50 means entries 50 to 1 are read and
	/// UniqueCoin[0] is never loaded.
	/// </summary>
	int CoinsCount = 50;
	[NonSerialized]
	public static int[] UniqueCoin = new int[51];
	
	public virtual void Awake()
	{
		CurScore = 0;
		// Loads levels 19 down to 0. The loop stops when Counter reaches -1 and leaves it there.
		Counter = 20 - 1;
		while (Counter != -1)
		{
			LevelScore[Counter] = PlayerPrefs.GetInt("LevelScore_" + Counter);
			Debug.Log("Points: " + CoinsHandler.LevelScore[Counter]);
			Counter--;
		}
		
		CantBuyUpgradeTextS = CantBuyUpgradeText;
		CoinPicS = CoinPic;
		CoinAltPicS = CoinAltPic;
		// Totals and item counts are stored as floats and truncated to int on load, which matches
		// the SetFloat writes below.
		CoinsTotal = (int)PlayerPrefs.GetFloat("CoinsTotal");
		AlterCoinsTotal = (int)PlayerPrefs.GetFloat("AlterCoinsTotal");
		Item[0] = (int)PlayerPrefs.GetFloat("Item_0");
		Item[1] = (int)PlayerPrefs.GetFloat("Item_1");
		Item[2] = (int)PlayerPrefs.GetFloat("Item_2");
		Item[3] = (int)PlayerPrefs.GetFloat("Item_3");
		Item[4] = (int)PlayerPrefs.GetFloat("Item_4");
		Item[5] = (int)PlayerPrefs.GetFloat("Item_5");
		Item[6] = (int)PlayerPrefs.GetFloat("Item_6");
		Item[7] = (int)PlayerPrefs.GetFloat("Item_7");
		Item[8] = (int)PlayerPrefs.GetFloat("Item_8");
		Item[9] = (int)PlayerPrefs.GetFloat("Item_9");
		CoinsCount = 50;
		while (CoinsCount != 0)
		{
			UniqueCoin[CoinsCount] = PlayerPrefs.GetInt("UniqueCoin_" + CoinsCount);
			CoinsCount--;
		}
	}
	
	public virtual void Start()
	{
		UpgrTextR = new Rect(Screen.width * (0.05f), Screen.height * (0.7f), Screen.width * (0.9f), Screen.height * (0.28f));
		LocalGUI.fontSize = (int)(Screen.height * 0.08f);
		RamkaR = new Rect(Screen.width * (0.77f), Screen.height * (0.05f), Screen.width * (0.2f), Screen.width * (0.05f));
		UpgradeTextR = new Rect(Screen.width * (0.1f), Screen.height * (0.73f), Screen.width * (0.5f), Screen.height * (0.2f));
		NoEnTR = new Rect(Screen.width * (0.6f), Screen.height * (0.8f), Screen.width * (0.2f), Screen.height * (0.2f));
		NoEnPR = new Rect(Screen.width * (0.8f), Screen.height * (0.8f), Screen.width * (0.05f), Screen.width * (0.05f));
		BuyButtonR = new Rect(Screen.width * (0.6f), Screen.height * (0.79f), Screen.width * (0.3f), Screen.height * (0.1f));
	}
	
	public virtual void OnGUI()
	{
		// Negative scores are clamped to zero at draw time.
		if (CurScore < 0)
		{
			CurScore = 0;
		}
		ConsValR = new Rect(Screen.width * (0.9f), Screen.height * (0.01f), Screen.width * (0.1f), Screen.width * (0.1f));
		// The main total shows in the menu and game states (≤ 0) unless the alternate one is
		// chosen there, and on one chosen screen. The alternate total is drawn only when its
		// screen differs, so the two never overlap.
		if ((Stat.MenState <= 0 && ShowAltAtMenState != Stat.MenState) || ShowAtMenState == Stat.MenState)
		{
			GUI.DrawTexture(RamkaR, Ramka);
			GUI.DrawTexture(ConsValR, CoinPic);
			GUI.Label(RamkaR, "" + CoinsHandler.CoinsTotal, LocalGUI);
		}
		if (ShowAltAtMenState == Stat.MenState && ShowAltAtMenState != ShowAtMenState)
		{
			GUI.DrawTexture(RamkaR, Ramka);
			GUI.DrawTexture(ConsValR, CoinAltPic);
			GUI.Label(RamkaR, "" + CoinsHandler.AlterCoinsTotal, LocalGUI);
		}
	}
	
	public static void GiveCoin(int NCoins)
	{
		CoinsTotal += NCoins;
		PlayerPrefs.SetFloat("CoinsTotal", CoinsTotal);
	}
	
	public static void GiveAltCoin(int NACoins)
	{
		AlterCoinsTotal += NACoins;
		PlayerPrefs.SetFloat("AlterCoinsTotal", AlterCoinsTotal);
	}
	
	public static void EndLevel(int Level)
	{
		// Only a new best is saved: with a best of 120 and a CurScore of 90, 120 stays.
		if (CurScore > LevelScore[Level])
		{
			LevelScore[Level] = CurScore;
			PlayerPrefs.SetInt("LevelScore_" + Level, CurScore);
			Debug.Log("Score saved: " + CurScore);
		}
	}
	
	public static void TakeCoin(int NCoinsT)
	{
		// If the total is too small, nothing happens, so this path never drives the total below
		// zero.
		if (CoinsTotal >= NCoinsT)
		{
			CoinsTotal -= NCoinsT;
			PlayerPrefs.SetFloat("CoinsTotal", CoinsTotal);
		}
	}
	
	public static void BuyItem(int ItemNO, int Cost)
	{
		// Having exactly the cost is enough: 100 coins buy a 100-coin item and leave 0. The
		// failure message is chosen by the current language.
		if (Cost <= CoinsTotal)
		{
			CoinsTotal -= Cost;
			PlayerPrefs.SetFloat("CoinsTotal", CoinsTotal);
			Item[ItemNO] += 1;
			PlayerPrefs.SetFloat("Item_" + ItemNO, Item[ItemNO]);
		}
		else
		{
			UMMessageLine.ShowMsg(CantBuyUpgradeTextS[Stat.Lang]);
		}
	}
	
	public static void SellItem(int ItemNO)
	{
		// Removes one item with no refund; the coin total is not touched.
		Item[ItemNO] -= 1;
		PlayerPrefs.SetFloat("Item_" + ItemNO, Item[ItemNO]);
	}
	
	/// <summary>
	/// Clears only the ten item counts, in memory and in storage. Coin totals and scores are kept.
	/// </summary>
	public static void ResetAll()
	{
		PlayerPrefs.SetFloat("Item_0", 0);
		PlayerPrefs.SetFloat("Item_1", 0);
		PlayerPrefs.SetFloat("Item_2", 0);
		PlayerPrefs.SetFloat("Item_3", 0);
		PlayerPrefs.SetFloat("Item_4", 0);
		PlayerPrefs.SetFloat("Item_5", 0);
		PlayerPrefs.SetFloat("Item_6", 0);
		PlayerPrefs.SetFloat("Item_7", 0);
		PlayerPrefs.SetFloat("Item_8", 0);
		PlayerPrefs.SetFloat("Item_9", 0);
		Item[0] = 0;
		Item[1] = 0;
		Item[2] = 0;
		Item[3] = 0;
		Item[4] = 0;
		Item[5] = 0;
		Item[6] = 0;
		Item[7] = 0;
		Item[8] = 0;
		Item[9] = 0;
	}
	
	/// <summary>
	/// Uses GUI calls, so it must run inside an OnGUI method, after Start has laid out the static
	/// rects.
	/// </summary>
	public static void UpgradeScr(string Text, int Cost, Texture2D UpRamka, GUIStyle ButtonStyleS, int UpgradeItemNoS, string BuyText, string NotEnoughText)
	{
		GUI.DrawTexture(UpgrTextR, UpRamka);
		GUI.Label(UpgradeTextR, Text);
		// An unaffordable cost shows the shortfall text and coin icon instead of the buy button,
		// so BuyItem's failure message is never reached from here.
		if (Cost > CoinsTotal)
		{
			GUI.Label(NoEnTR, NotEnoughText);
			GUI.DrawTexture(NoEnPR, CoinPicS);
		}
		else if (GUI.Button(BuyButtonR, BuyText, ButtonStyleS))
		{
			CoinsHandler.BuyItem(UpgradeItemNoS, Cost);
		}
	}
	
}
