/*
 * Runs scripted scenes through ScenePlayer and checks the printed log and recorded GUI draws for
 * survival stats, the touch inventory and healing items. Every test calls Items first, since
 * stats, item counts, pictures and UI flags are statics shared between runs; the inventory tests
 * append steps to the Inventory script, which opens the grid by touching its button and waiting 11
 * frames.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Survival: stats, inventory, using items.</summary>
public class SurvivalTests
{
	// A new run's stats and an inventory with items 1..n held (count i), pictures for the ids given;
	// English, UI statics reset.
	static void Items(int n, params int[] pics)
	{
		UMHar.ResetHars(); UMStats.Lang = 0;
		Array.Clear(UMItems.Item);
		Array.Clear(UMItems.IP);
		// Item i gets count i, so Items(2, 1, 2) holds one of item 1 and two of item 2, matching
		// the labels checked below.
		for (int i = 1; i <= n; i++) UMItems.Item[i] = i;
		foreach (int p in pics) UMItems.IP[p] = new Texture2D("Pic" + p);
		Connector.PressedItemInInventory = 0;
		UMStats.Paused = UMStats.CutSc = UMStats.CustomPause = false;
	}

	// Touches: the button at 115,606; cell 1 at 864,973, cell 2 at 1075,973; right arrow 1709,876.
	const string Inventory = """
		object Inv
		add Inv InventoryUP PlaceForItem=tex:Cell Inventory=tex:Btn EquippingCharacter=false
		frames 1
		touch 115 606
		frames 11

		""";

	[Fact]
	public void SurvivalStats_DestroyedCarKillsHero()
	{
		Items(0);
		string o = ScenePlayer.Run("""
			object Stats
			add Stats UMHar FoodAndWaterID=20,38
			set UMItems.Item[20]=1
			set UMHar.PlayerFood=0
			set UMHar.PlayerWater=0
			dt 1
			frames 10
			print UMHar.PlayerFood
			print UMItems.Item[20]
			print UMHar.PlayerHP
			set UMHar.PlayerWater=100
			set UMHar.CurrentExp=100
			frames 1
			print UMHar.PlayerLevel
			print UMHar.ExpToNextLevel
			print UMHar.FreeSkillPoints
			set UMHar.PlayerCarHP=-20
			frames 1
			print UMHar.PlayerHP
			""");
		// With food and water at 0 and item 20 held, ten frames at dt 1 leave food at 99.1 and
		// item 20 at 0, so the held food item was used.
		Assert.Contains("UMHar.PlayerFood = 99.1", o);
		Assert.Contains("UMItems.Item[20] = 0", o);
		Assert.Contains("UMHar.PlayerHP = 98", o);
		// 100 experience reaches level 2, after which the next level needs 125 and one skill point
		// is free.
		Assert.Contains("UMHar.PlayerLevel = 2", o);
		Assert.Contains("UMHar.ExpToNextLevel = 125", o);
		Assert.Contains("UMHar.FreeSkillPoints = 1", o);
		// Car HP at or below 0 (here -20) kills the hero.
		Assert.EndsWith("UMHar.PlayerHP = 0\n", o);
	}

	[Fact]
	public void OpensShowsCountsAndTapGivesItem()
	{
		Items(2, 1, 2);
		string o = ScenePlayer.Run(Inventory + """
			gui
			touch 1075 973
			frames 1
			print Connector.PressedItemInInventory
			""");
		// Cells are 192x192 and drawn 211 pixels apart starting at 768,11, each picture followed
		// by its count label.
		Assert.Contains("texture Pic1 768,11 192x192\nlabel \"1\"", o);
		Assert.Contains("texture Pic2 979,11 192x192\nlabel \"2\"", o);
		Assert.Contains("Connector.PressedItemInInventory = 2", o);
	}

	[Fact]
	public void TapOnPage2GivesItemDrawnThere()
	{
		Items(9, 1, 9);
		string o = ScenePlayer.Run(Inventory + """
			touch 1709 876
			frames 11
			touch 864 973
			frames 1
			gui
			print Connector.PressedItemInInventory
			""");
		Assert.Contains("texture Pic9 768,11", o);
		// Cell 1 on page 2 yields item 9, so the two-row page before it holds items 1 to 8.
		Assert.Contains("Connector.PressedItemInInventory = 9", o);
	}

	// The right arrow leads to page 9 of the one-line grid (4 items a page; items 29 and 30
	// on page 7) and is not drawn on page 4 of the two-row grid.
	[Fact]
	public void ArrowsReachTheLastPageOfEachLayout()
	{
		Items(30, 29, 30);
		// Inventory contains "false" once, so Replace adds OneLineInvent=true to the InventoryUP
		// line; this layout's right arrow is touched at 1709,973.
		string oneLine = ScenePlayer.Run(Inventory.Replace("false", "false OneLineInvent=true")
			+ string.Concat(Enumerable.Repeat("touch 1709 973\nframes 11\n", 7)) + "gui\n");
		Assert.Contains("texture Pic29 768,11 192x192\nlabel \"29\" 787,97 192x96\ntexture Pic30 979,11", oneLine);
		string twoRows = ScenePlayer.Run(Inventory.Replace("Btn", "Btn ArrowRight=tex:Right")
			+ string.Concat(Enumerable.Repeat("touch 1709 876\nframes 11\n", 4)) + "gui\n");
		// ArrowRight gets a texture so that its absence after four taps shows in the GUI output.
		Assert.Contains("texture Cell 1402,227", twoRows);
		Assert.DoesNotContain("texture Right", twoRows);
	}

	[Fact]
	public void ButtonClosesOpenGrid()
	{
		Items(1, 1);
		string o = ScenePlayer.Run(Inventory + """
			touch 115 606
			frames 1
			gui
			""");
		Assert.Contains("texture Btn", o);
		Assert.DoesNotContain("Cell", o);
		Assert.DoesNotContain("Pic1", o);
	}

	[Fact]
	public void InventoryItemsHealAndRestoreMana()
	{
		Items(0);
		string o = ScenePlayer.Run("""
			object Hero tag=Player
			object MessageLine
			add MessageLine UMMessageLine
			add MessageLine UMLang
			add MessageLine Connector
			set UMHar.PlayerHP=40
			set UMHar.PlayerMP=30
			set UMItems.Item[20]=2
			set UMItems.Item[21]=1
			set UMItems.Item[22]=1
			frames 1
			set Connector.PressedItemInInventory=20
			frames 1
			print UMHar.PlayerHP
			print UMMessageLine.textStreeng
			set Connector.PressedItemInInventory=21
			frames 1
			set Connector.PressedItemInInventory=22
			frames 1
			print UMHar.PlayerHP
			print UMHar.PlayerMP
			print UMItems.Item[21]
			print UMItems.Item[22]
			set Connector.PressedItemInInventory=20
			frames 1
			print UMItems.Item[20]
			print UMMessageLine.textStreeng
			""");
		// Item 20 heals 25 (40 to 65); items 21 and 22 take HP to 100 and MP from 30 to 80 and are
		// used up; item 20 at full health keeps its count at 1.
		Assert.Contains("UMHar.PlayerHP = 65\nUMMessageLine.textStreeng = Health + 25", o);
		Assert.Contains("UMHar.PlayerHP = 100\nUMHar.PlayerMP = 80\nUMItems.Item[21] = 0\nUMItems.Item[22] = 0", o);
		Assert.Contains("UMItems.Item[20] = 1\nUMMessageLine.textStreeng = You have a maximum health.", o);
	}
}
