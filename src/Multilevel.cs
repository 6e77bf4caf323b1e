/*
 * Maps level numbers 1 to 15 to scene names, so any code can load a level by number without a
 * reference to this component. Scene names go into the fifteen instance fields in the Inspector.
 * Start copies them into the matching static fields, and the static LoadLevel reads them from
 * there. Until some instance has started, LoadLevel sees only empty names; if several instances
 * start, the last one to start sets the names.
 */
using System;
using UnityEngine;

[Serializable]
public class Multilevel : MonoBehaviour
{
	/// <summary>
	/// Per-level scene names set in the Inspector; slot N names the scene that level number N
	/// loads.
	/// </summary>
	public string Level_1name;
	public string Level_2name;
	public string Level_3name;
	public string Level_4name;
	public string Level_5name;
	public string Level_6name;
	public string Level_7name;
	public string Level_8name;
	public string Level_9name;
	public string Level_10name;
	public string Level_11name;
	public string Level_12name;
	public string Level_13name;
	public string Level_14name;
	public string Level_15name;

	/// <summary>
	/// Static copies read by LoadLevel; NonSerialized keeps them out of the component's saved data,
	/// and each starts as an empty string.
	/// </summary>
	[NonSerialized]
	public static string Level_1_name = string.Empty;

	[NonSerialized]
	public static string Level_2_name = string.Empty;

	[NonSerialized]
	public static string Level_3_name = string.Empty;

	[NonSerialized]
	public static string Level_4_name = string.Empty;

	[NonSerialized]
	public static string Level_5_name = string.Empty;

	[NonSerialized]
	public static string Level_6_name = string.Empty;

	[NonSerialized]
	public static string Level_7_name = string.Empty;

	[NonSerialized]
	public static string Level_8_name = string.Empty;

	[NonSerialized]
	public static string Level_9_name = string.Empty;

	[NonSerialized]
	public static string Level_10_name = string.Empty;

	[NonSerialized]
	public static string Level_11_name = string.Empty;

	[NonSerialized]
	public static string Level_12_name = string.Empty;

	[NonSerialized]
	public static string Level_13_name = string.Empty;

	[NonSerialized]
	public static string Level_14_name = string.Empty;

	[NonSerialized]
	public static string Level_15_name = string.Empty;

	/// <summary>
	/// Gives every Inspector slot an empty string instead of null, so a slot left unset holds an
	/// empty name.
	/// </summary>
	public Multilevel()
	{
		Level_1name = string.Empty;
		Level_2name = string.Empty;
		Level_3name = string.Empty;
		Level_4name = string.Empty;
		Level_5name = string.Empty;
		Level_6name = string.Empty;
		Level_7name = string.Empty;
		Level_8name = string.Empty;
		Level_9name = string.Empty;
		Level_10name = string.Empty;
		Level_11name = string.Empty;
		Level_12name = string.Empty;
		Level_13name = string.Empty;
		Level_14name = string.Empty;
		Level_15name = string.Empty;
	}

	/// <summary>
	/// Publishes this instance's names into the static slots, overwriting all fifteen, including
	/// with empty names.
	/// </summary>
	public void Start()
	{
		Level_1_name = Level_1name;
		Level_2_name = Level_2name;
		Level_3_name = Level_3name;
		Level_4_name = Level_4name;
		Level_5_name = Level_5name;
		Level_6_name = Level_6name;
		Level_7_name = Level_7name;
		Level_8_name = Level_8name;
		Level_9_name = Level_9name;
		Level_10_name = Level_10name;
		Level_11_name = Level_11name;
		Level_12_name = Level_12name;
		Level_13_name = Level_13name;
		Level_14_name = Level_14name;
		Level_15_name = Level_15name;
	}

	/// <summary>
	/// The tests are independent, so for 1 to 15 exactly one branch matches; for example LevelN 3
	/// loads Level_3_name. Any other number, such as 0, 16 or a negative, loads nothing and returns
	/// without notice.
	/// </summary>
	public static void LoadLevel(int LevelN)
	{
		if (LevelN == 1)
		{
		    Application.LoadLevel(Level_1_name);
		}
		if (LevelN == 2)
		{
		   Application.LoadLevel(Level_2_name);
		}
		if (LevelN == 3)
		{
		   Application.LoadLevel(Level_3_name);
		}
		if (LevelN == 4)
		{
		   Application.LoadLevel(Level_4_name);
		}
		if (LevelN == 5)
		{
		   Application.LoadLevel(Level_5_name);
		}
		if (LevelN == 6)
		{
		   Application.LoadLevel(Level_6_name);
		}
		if (LevelN == 7)
		{
		   Application.LoadLevel(Level_7_name);
		}
		if (LevelN == 8)
		{
		   Application.LoadLevel(Level_8_name);
		}
		if (LevelN == 9)
		{
		   Application.LoadLevel(Level_9_name);
		}
		if (LevelN == 10)
		{
		   Application.LoadLevel(Level_10_name);
		}
		if (LevelN == 11)
		{
		   Application.LoadLevel(Level_11_name);
		}
		if (LevelN == 12)
		{
		   Application.LoadLevel(Level_12_name);
		}
		if (LevelN == 13)
		{
		   Application.LoadLevel(Level_13_name);
		}
		if (LevelN == 14)
		{
		   Application.LoadLevel(Level_14_name);
		}
		if (LevelN == 15)
		{
		   Application.LoadLevel(Level_15_name);
		}
	}
}
