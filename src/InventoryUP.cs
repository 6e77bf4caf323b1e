/*
 * Draws a touch-driven item grid over the game screen and reports which stocked item the player
 * tapped. Update rebuilds every rectangle from the current screen size, debounces taps with a
 * frame countdown, and turns each touch into a toggle, a page change or a pending cell number.
 * OnGUI then walks the UMItems counts from index 1 to 40, skips empty entries, gives each stocked
 * entry the next position in the grid and draws the ones on the current page. When a drawn item
 * sits in the pending cell, its UMItems index is written to Connector.PressedItemInInventory and
 * the pending cell is cleared. While UMStats reports a pause or cutscene, taps are ignored and
 * neither the toggle button nor the grid is drawn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class InventoryUP : MonoBehaviour
{
	public bool InventAlwaysOn;

	public bool HiddenInvent;

	public bool EquippingCharacter = true;

	public bool OneLineInvent;

	private Vector2 touchPosition;

	public Texture2D Inventory;

	private Rect InventoryT;

	[NonSerialized]
	public static Texture2D InventoryBtn;

	public Texture2D ArrowLeft;

	public Texture2D ArrowRight;

	private Rect ArrowLeftR;

	private Rect ArrowRightR;

	public Texture2D PlaceForItem;

	private Rect PlaceForItem_1;

	private Rect PlaceForItem_2;

	private Rect PlaceForItem_3;

	private Rect PlaceForItem_4;

	private Rect PlaceForItem_5;

	private Rect PlaceForItem_6;

	private Rect PlaceForItem_7;

	private Rect PlaceForItem_8;

	private Rect PlaceForItemQ_1;

	private Rect PlaceForItemQ_2;

	private Rect PlaceForItemQ_3;

	private Rect PlaceForItemQ_4;

	private Rect PlaceForItemQ_5;

	private Rect PlaceForItemQ_6;

	private Rect PlaceForItemQ_7;

	private Rect PlaceForItemQ_8;

	private Rect PlaceForWeapon;

	private Rect PlaceForItemLocateR;

	private Rect PlaceForItemLocateQR;

	[NonSerialized]
	public static int InventorySize = 4;

	/// <summary>
	/// Whether the grid is drawn and takes taps; the toggle button flips it, and InventAlwaysOn
	/// sets it true in Start and blocks the toggle.
	/// </summary>
	private bool InventOpened;

	/// <summary>
	/// Frames left before another tap is taken, counted down once per Update. Toggle and arrow taps
	/// set it to 10; slot taps check it but do not set it, so a held finger sets the pending cell
	/// again every frame.
	/// </summary>
	private int PressDelay;

	/// <summary>
	/// Current page: up to 4 for the two-row grid and up to 9 for the one-line grid.
	/// </summary>
	private int ItemListing;

	/// <summary>
	/// Zero-based grid cell the next stocked item takes; it wraps after 8 cells in the two-row grid
	/// and after 4 in the one-line grid.
	/// </summary>
	private int CellID;

	/// <summary>
	/// Position counter for stocked items, counting down from MaxSlots. Only entries with a count
	/// above zero use up a value, so the page ranges test this rather than ItemID.
	/// </summary>
	private int SlotsUsed;

	/// <summary>
	/// Countdown over the UMItems entries from MaxSlots to 1; CheckCellID maps each value to
	/// ItemIndex.
	/// </summary>
	private int ItemID;

	private int ItemCount;

	private Texture2D ItemTexture;

	public int MaxSlots = 40;

	private int MaxSlots1;

	private float InvWidth = 0.1f;

	private int ItemPressedID;

	/// <summary>
	/// UMItems index of the last processed item, which SendValue publishes.
	/// </summary>
	private int ItemPressedIDRe;

	/// <summary>
	/// One-based cell tapped in Update and waiting for OnGUI, or -1 for none.
	/// </summary>
	private int SlotPressedID = -1;

	/// <summary>
	/// UMItems index whose count and texture CheckCellID loaded last.
	/// </summary>
	private int ItemIndex;

	private GUIStyle EmtyGUI;

	/// <summary>
	/// MaxSlots1 is fixed here, so later changes to MaxSlots do not reach ProsseingItem. The shared
	/// button texture and style are copied from UMStats.
	/// </summary>
	public virtual void Start()
	{
		MaxSlots1 = MaxSlots + 1;
		if (InventAlwaysOn)
			InventOpened = true;
		InventoryBtn = UMStats.BPc;
		EmtyGUI = UMStats.EGUI;
	}

	public virtual void Update()
	{
		if (PressDelay != 0)
			PressDelay--;
		// Rectangles are rebuilt every frame so they follow changes in screen size. Cells are
		// squares a tenth of the screen width wide, spaced 0.11 of the width apart: on a 1000x600
		// screen cell 1 is at (400, 6) and cell 5 at (400, 126), both 100 wide.
		InventoryT = new Rect(Screen.width * 0.01f, Screen.height * 0.35f, Screen.width * 0.1f, Screen.width * 0.1f);
		PlaceForItem_1 = new Rect(Screen.width * 0.4f, Screen.height * 0.01f, Screen.width * 0.1f, Screen.width * 0.1f);
		PlaceForItem_2 = new Rect(Screen.width * 0.51f, Screen.height * 0.01f, Screen.width * 0.1f, Screen.width * 0.1f);
		PlaceForItem_3 = new Rect(Screen.width * 0.62f, Screen.height * 0.01f, Screen.width * 0.1f, Screen.width * 0.1f);
		PlaceForItem_4 = new Rect(Screen.width * 0.73f, Screen.height * 0.01f, Screen.width * 0.1f, Screen.width * 0.1f);
		PlaceForItem_5 = new Rect(Screen.width * 0.4f, Screen.height * 0.21f, Screen.width * 0.1f, Screen.width * 0.1f);
		PlaceForItem_6 = new Rect(Screen.width * 0.51f, Screen.height * 0.21f, Screen.width * 0.1f, Screen.width * 0.1f);
		PlaceForItem_7 = new Rect(Screen.width * 0.62f, Screen.height * 0.21f, Screen.width * 0.1f, Screen.width * 0.1f);
		PlaceForItem_8 = new Rect(Screen.width * 0.73f, Screen.height * 0.21f, Screen.width * 0.1f, Screen.width * 0.1f);
		if (!OneLineInvent)
		{
			// In the two-row grid the arrows sit at 0.1 of the height, between the rows; in the
			// one-line grid they line up with the single row.
			ArrowLeftR = new Rect(Screen.width * 0.29f, Screen.height * 0.1f, Screen.width * 0.1f, Screen.width * 0.1f);
			ArrowRightR = new Rect(Screen.width * 0.84f, Screen.height * 0.1f, Screen.width * 0.1f, Screen.width * 0.1f);
		}
		if (OneLineInvent)
		{
			ArrowLeftR = new Rect(Screen.width * 0.29f, Screen.height * 0.01f, Screen.width * 0.1f, Screen.width * 0.1f);
			ArrowRightR = new Rect(Screen.width * 0.84f, Screen.height * 0.01f, Screen.width * 0.1f, Screen.width * 0.1f);
		}
		// Count labels sit inside their cell, shifted 0.01 of the width to the right and further
		// down. On a 1000x600 screen, label 1 is at (410, 54) and measures 100 by 50.
		PlaceForItemQ_1 = new Rect(Screen.width * 0.41f, Screen.height * 0.09f, Screen.width * InvWidth, Screen.width * 0.05f);
		PlaceForItemQ_2 = new Rect(Screen.width * 0.52f, Screen.height * 0.09f, Screen.width * InvWidth, Screen.width * 0.05f);
		PlaceForItemQ_3 = new Rect(Screen.width * 0.63f, Screen.height * 0.09f, Screen.width * InvWidth, Screen.width * 0.05f);
		PlaceForItemQ_4 = new Rect(Screen.width * 0.74f, Screen.height * 0.09f, Screen.width * InvWidth, Screen.width * 0.05f);
		PlaceForItemQ_5 = new Rect(Screen.width * 0.41f, Screen.height * 0.3f, Screen.width * InvWidth, Screen.width * 0.05f);
		PlaceForItemQ_6 = new Rect(Screen.width * 0.52f, Screen.height * 0.3f, Screen.width * InvWidth, Screen.width * 0.05f);
		PlaceForItemQ_7 = new Rect(Screen.width * 0.63f, Screen.height * 0.3f, Screen.width * InvWidth, Screen.width * 0.05f);
		PlaceForItemQ_8 = new Rect(Screen.width * 0.74f, Screen.height * 0.3f, Screen.width * InvWidth, Screen.width * 0.05f);
		PlaceForWeapon = new Rect(Screen.width * 0.01f, Screen.height * 0.2f, Screen.width * 0.1f, Screen.width * 0.1f);
		for (int i = 0; i < Input.touchCount; i++)
		{
			touchPosition = Input.GetTouch(i).position;
			// Touch positions have their origin at the bottom left, while GUI rectangles use the
			// top left, so y is flipped before the hit tests.
			touchPosition.y = Screen.height - touchPosition.y;
			if (PressDelay == 0 && !UMStats.Paused && !UMStats.CutSc && !UMStats.CustomPause)
			{
				// Opens the inventory, or closes it when open.
				if (InventoryT.Contains(touchPosition) && !InventAlwaysOn)
				{
					PressDelay = 10;
					InventOpened = !InventOpened;
				}
				if (InventOpened)
				{
					if (ArrowLeftR.Contains(touchPosition))
					{
						PressDelay = 10;
						if (ItemListing != 0)
							ItemListing--;
					}
					// A left-arrow or toggle tap earlier in this pass has already set PressDelay,
					// so it also blocks a right page step for the same touch.
					if (ArrowRightR.Contains(touchPosition) && PressDelay == 0)
					{
						PressDelay = 10;
						// The last page is 4 in the two-row grid (5 pages of 8 = 40 positions) and
						// 9 in the one-line grid (10 pages of 4).
						if (ItemListing < (OneLineInvent ? 9 : 4))
							ItemListing++;
					}
					// A cell tap only records the cell number; OnGUI later decides which item, if
					// any, occupies it.
					if (PlaceForItem_1.Contains(touchPosition))
						PressSlot(1);
					if (PlaceForItem_2.Contains(touchPosition))
						PressSlot(2);
					if (PlaceForItem_3.Contains(touchPosition))
						PressSlot(3);
					if (PlaceForItem_4.Contains(touchPosition))
						PressSlot(4);
					if (OneLineInvent == false)
					{
						if (PlaceForItem_5.Contains(touchPosition))
							PressSlot(5);
						if (PlaceForItem_6.Contains(touchPosition))
							PressSlot(6);
						if (PlaceForItem_7.Contains(touchPosition))
							PressSlot(7);
						if (PlaceForItem_8.Contains(touchPosition))
							PressSlot(8);
					}
				}
			}
		}
	}

	public virtual void OnGUI()
	{
		// The UMStats button texture is drawn first, and the inventory icon is drawn over it in
		// the same rectangle.
		if (InventAlwaysOn == false && HiddenInvent == false && !UMStats.Paused && !UMStats.CutSc && !UMStats.CustomPause)
		{
			GUI.DrawTexture(InventoryT, InventoryBtn);
			GUI.DrawTexture(InventoryT, Inventory);
		}
		if (InventOpened && !UMStats.Paused && !UMStats.CutSc && !UMStats.CustomPause)
		{
			GUI.DrawTexture(PlaceForItem_1, PlaceForItem);
			GUI.DrawTexture(PlaceForItem_2, PlaceForItem);
			GUI.DrawTexture(PlaceForItem_3, PlaceForItem);
			GUI.DrawTexture(PlaceForItem_4, PlaceForItem);
			if (!OneLineInvent)
			{
				GUI.DrawTexture(PlaceForItem_5, PlaceForItem);
				GUI.DrawTexture(PlaceForItem_6, PlaceForItem);
				GUI.DrawTexture(PlaceForItem_7, PlaceForItem);
				GUI.DrawTexture(PlaceForItem_8, PlaceForItem);
			}
			if (ItemListing != 0)
				GUI.DrawTexture(ArrowLeftR, ArrowLeft);
			if (ItemListing != (OneLineInvent ? 9 : 4))
				GUI.DrawTexture(ArrowRightR, ArrowRight);
			if (EquippingCharacter)
				GUI.DrawTexture(PlaceForWeapon, PlaceForItem);
			// Walk setup: ItemID MaxSlots pairs with UMItems index 1, which is loaded here
			// directly because CheckCellID runs only after each step.
			CellID = 0;
			SlotsUsed = MaxSlots;
			ItemID = MaxSlots;
			ItemCount = UMItems.Item[1];
			PlaceForItemLocateQR = PlaceForItemQ_1;
			PlaceForItemLocateR = PlaceForItem_1;
			ItemTexture = UMItems.IP[1];
			while (ItemID != 0)
			{
				// An empty entry is skipped without using a position or a cell, so stocked items
				// pack together. If only indexes 1 and 3 have counts, they take positions 40 and
				// 39 and cells 1 and 2.
				if (ItemCount <= 0)
				{
					ItemID--;
					CheckCellID();
					continue;
				}
				if (OneLineInvent == false)
				{
					// Each page shows eight positions: page 0 is 40 to 33, page 1 is 32 to 25, and
					// so on down to page 4 at 8 to 1. Since 40 is a multiple of 8, CellID is back
					// at 0 at the start of each page.
					if (ItemListing == 0 && SlotsUsed > 32)
						ShowItem();
					if (ItemListing == 1 && SlotsUsed > 24 && SlotsUsed < 33)
						ShowItem();
					if (ItemListing == 2 && SlotsUsed > 16 && SlotsUsed < 25)
						ShowItem();
					if (ItemListing == 3 && SlotsUsed > 8 && SlotsUsed < 17)
						ShowItem();
					if (ItemListing == 4 && SlotsUsed > 0 && SlotsUsed < 9)
						ShowItem();
					if (CellID < 7)
						CellID++;
					else
						CellID = 0;
				}
				if (OneLineInvent)
				{
					// Here each page shows four positions: page 0 is 40 to 37 and page 9 is 4 to
					// 1.
					if (ItemListing == 0 && SlotsUsed > 36)
						ShowItem();
					if (ItemListing == 1 && SlotsUsed > 32 && SlotsUsed < 37)
						ShowItem();
					if (ItemListing == 2 && SlotsUsed > 28 && SlotsUsed < 33)
						ShowItem();
					if (ItemListing == 3 && SlotsUsed > 24 && SlotsUsed < 29)
						ShowItem();
					if (ItemListing == 4 && SlotsUsed > 20 && SlotsUsed < 25)
						ShowItem();
					if (ItemListing == 5 && SlotsUsed > 16 && SlotsUsed < 21)
						ShowItem();
					if (ItemListing == 6 && SlotsUsed > 12 && SlotsUsed < 17)
						ShowItem();
					if (ItemListing == 7 && SlotsUsed > 8 && SlotsUsed < 13)
						ShowItem();
					if (ItemListing == 8 && SlotsUsed > 4 && SlotsUsed < 9)
						ShowItem();
					if (ItemListing == 9 && SlotsUsed > 0 && SlotsUsed < 5)
						ShowItem();
					if (CellID < 3)
						CellID++;
					else
						CellID = 0;
				}
				// Only stocked entries reach this step, so SlotsUsed falls once per stocked item,
				// whether or not it is drawn, while ItemID falls for every entry.
				SlotsUsed--;
				ItemID--;
				CheckCellID();
			}
			// A tap on a cell with no item drawn on this page gives nothing.
			SlotPressedID = -1;
		}
	}

	/// <summary>
	/// Points the draw rectangles at the cell in CellID, then loads the count and texture of the
	/// UMItems entry for ItemID, which is index 41 - ItemID for ItemID 39 down to 1. It is called
	/// only after ItemID has dropped, so ItemID 40 is never mapped here.
	/// </summary>
	private void CheckCellID()
	{
		if (CellID == 0)
		{
			PlaceForItemLocateQR = PlaceForItemQ_1;
			PlaceForItemLocateR = PlaceForItem_1;
		}
		if (CellID == 1)
		{
			PlaceForItemLocateQR = PlaceForItemQ_2;
			PlaceForItemLocateR = PlaceForItem_2;
		}
		if (CellID == 2)
		{
			PlaceForItemLocateQR = PlaceForItemQ_3;
			PlaceForItemLocateR = PlaceForItem_3;
		}
		if (CellID == 3)
		{
			PlaceForItemLocateQR = PlaceForItemQ_4;
			PlaceForItemLocateR = PlaceForItem_4;
		}
		if (CellID == 4)
		{
			PlaceForItemLocateQR = PlaceForItemQ_5;
			PlaceForItemLocateR = PlaceForItem_5;
		}
		if (CellID == 5)
		{
			PlaceForItemLocateQR = PlaceForItemQ_6;
			PlaceForItemLocateR = PlaceForItem_6;
		}
		if (CellID == 6)
		{
			PlaceForItemLocateQR = PlaceForItemQ_7;
			PlaceForItemLocateR = PlaceForItem_7;
		}
		if (CellID == 7)
		{
			PlaceForItemLocateQR = PlaceForItemQ_8;
			PlaceForItemLocateR = PlaceForItem_8;
		}
		// Only counters 39..1 are mapped, so this assumes MaxSlots is 40. At ItemID 0 ItemIndex keeps
		// its last value.
		if (ItemID == 39)
			ItemIndex = 2;
		if (ItemID == 38)
			ItemIndex = 3;
		if (ItemID == 37)
			ItemIndex = 4;
		if (ItemID == 36)
			ItemIndex = 5;
		if (ItemID == 35)
			ItemIndex = 6;
		if (ItemID == 34)
			ItemIndex = 7;
		if (ItemID == 33)
			ItemIndex = 8;
		if (ItemID == 32)
			ItemIndex = 9;
		if (ItemID == 31)
			ItemIndex = 10;
		if (ItemID == 30)
			ItemIndex = 11;
		if (ItemID == 29)
			ItemIndex = 12;
		if (ItemID == 28)
			ItemIndex = 13;
		if (ItemID == 27)
			ItemIndex = 14;
		if (ItemID == 26)
			ItemIndex = 15;
		if (ItemID == 25)
			ItemIndex = 16;
		if (ItemID == 24)
			ItemIndex = 17;
		if (ItemID == 23)
			ItemIndex = 18;
		if (ItemID == 22)
			ItemIndex = 19;
		if (ItemID == 21)
			ItemIndex = 20;
		if (ItemID == 20)
			ItemIndex = 21;
		if (ItemID == 19)
			ItemIndex = 22;
		if (ItemID == 18)
			ItemIndex = 23;
		if (ItemID == 17)
			ItemIndex = 24;
		if (ItemID == 16)
			ItemIndex = 25;
		if (ItemID == 15)
			ItemIndex = 26;
		if (ItemID == 14)
			ItemIndex = 27;
		if (ItemID == 13)
			ItemIndex = 28;
		if (ItemID == 12)
			ItemIndex = 29;
		if (ItemID == 11)
			ItemIndex = 30;
		if (ItemID == 10)
			ItemIndex = 31;
		if (ItemID == 9)
			ItemIndex = 32;
		if (ItemID == 8)
			ItemIndex = 33;
		if (ItemID == 7)
			ItemIndex = 34;
		if (ItemID == 6)
			ItemIndex = 35;
		if (ItemID == 5)
			ItemIndex = 36;
		if (ItemID == 4)
			ItemIndex = 37;
		if (ItemID == 3)
			ItemIndex = 38;
		if (ItemID == 2)
			ItemIndex = 39;
		if (ItemID == 1)
			ItemIndex = 40;
		// These reads run on every call, so the walk's next ItemCount test sees the entry just
		// mapped.
		ItemCount = UMItems.Item[ItemIndex];
		ItemTexture = UMItems.IP[ItemIndex];
	}

	private void PressSlot(int Slot)
	{
		SlotPressedID = Slot;
	}

	private void SendValue()
	{
		Connector.PressedItemInInventory = ItemPressedIDRe;
	}

	/// <summary>
	/// Turns the countdown value back into a UMItems index. With MaxSlots 40, ItemID 38 gives 41 -
	/// 38 = 3, the same entry CheckCellID loaded for it.
	/// </summary>
	private void ProsseingItem(int PressedID)
	{
		ItemPressedID = PressedID;
		ItemPressedIDRe = MaxSlots1 - ItemPressedID;
		SendValue();
	}

	private void ShowItem()
	{
		// Called only for items on the page shown; CellID has not advanced yet, so CellID + 1 is
		// the 1-based cell this item occupies.
		if (SlotPressedID == CellID + 1)
		{
			// Clearing the pending cell here means one tap sends one index, even though ShowItem
			// runs again in later OnGUI passes of the same frame.
			ProsseingItem(ItemID);
			SlotPressedID = -1;
		}
		// The tap is handled before this test, so an entry without a texture can still be
		// selected; only the drawing needs a texture.
		if (ItemTexture != null)
		{
			GUI.DrawTexture(PlaceForItemLocateR, ItemTexture);
			GUI.Label(PlaceForItemLocateQR, string.Empty + ItemCount);
		}
	}

	public virtual void Main()
	{
	}
}
