/*
 * Draws an attack button showing the icon of the item in the right hand. A tap sets
 * Connector.PlayerAttack to 10 when Connector allows attacks. It stays hidden while paused, in a
 * cutscene or with an empty hand.
 */
using System;
using UnityEngine;

[Serializable]
public class AttackButton : MonoBehaviour
{
	[NonSerialized]
	public static Texture2D ButtonBase;

	public float ButtonInsertX;

	public float ButtonInsertY;

	private Rect ButonPosition;

	[NonSerialized]
	public static int GetItemID;

	public GUIStyle NullGUI;

	[NonSerialized]
	public static GameObject Player;

	public virtual void Start()
	{
		// The button is a square with a side of 20% of the screen height, placed by fractions of
		// the screen size. For example, on a 1920x1080 screen with inserts 0.8 and 0.7 it sits at
		// (1536, 756) with a 216-pixel side.
		ButonPosition = new Rect(Screen.width * ButtonInsertX, Screen.height * ButtonInsertY, Screen.height * 0.2f, Screen.height * 0.2f);
		ButtonBase = UMStats.BPc;
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		if (!UMStats.Paused && !UMStats.CutSc && !UMStats.CustomPause && WItem.ItemInRightHand != 0)
		{
			GetItemID = WItem.ItemInRightHand;
			GUI.DrawTexture(ButonPosition, ButtonBase);
			if (UMItems.IP[GetItemID] != null)
			{
				GUI.DrawTexture(ButonPosition, UMItems.IP[GetItemID]);
			}
			if (GUI.Button(ButonPosition, string.Empty, NullGUI))
			{
				if (Player == null)
				{
					Player = GameObject.FindWithTag("Player");
				}
				if (Player != null && Connector.PlayerCanAttack)
				{
					Connector.PlayerAttack = 10f;
				}
			}
		}
	}
}
