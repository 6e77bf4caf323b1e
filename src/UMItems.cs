using UnityEngine;

// —писок предметов
public class UMItems : MonoBehaviour{ 
public static int InventSize = 51;     // ƒлинна массива
public int InventorySize = 51;  // ƒлинна массива
public static int IS;                  // ƒлинна массива

public static int Counter;
public static string ItemName = "";

//	 артинки предметов
public static Texture2D[] IP = new Texture2D[InventSize+1];           // ¬ массиве

public Texture2D[] ItemPic;   // ¬ юнити

//	¬ведите кол-во предметов
//	»гровой инвентарь предметов (Id - количество)
public static int[] Item = new int[InventSize+1];

//	ѕосмученные локации
public static int[] VisitedLocations = new int[11];

public UMItems(){
    ItemPic = new Texture2D[InventorySize+1];
}

//	”становка первоначальных натроек
public virtual void  Awake (){
// InventSize and IS take the size set in the Inspector. This only runs in Awake, while Item and IP
// were sized from the default 51 when the class was first used.
InventSize = InventorySize;
IS = InventorySize;
IP = ItemPic;
}

// Update is called once per frame
public virtual void  Update (){
    if(UMStats.ResetItems){
    ResetItems ();
        UMStats.ResetItems = false;
    }
}

/// <summary>
/// Counts down from IS to 1, writing one key per item id. VisitedLocations covers all 11 slots,
/// from 10 down to 0.
/// </summary>
public static void  SaveItems (){
    InventSize = IS;
    for(; InventSize > 0; InventSize--)
    PlayerPrefs.SetInt ("Item_"+ InventSize, Item[InventSize] );
    //	ѕосмученные локации
    Counter = VisitedLocations.Length -1;
    for(; Counter >= 0; Counter--)
    PlayerPrefs.SetInt ("VisitedLocations_"+Counter, VisitedLocations[Counter] );

}

public static void  LoadItems (){
    InventSize = IS;
    for(; InventSize > 0; InventSize--)
    Item[InventSize] = PlayerPrefs.GetInt ("Item_"+ InventSize );
    //	ѕосмученные локации
    Counter = VisitedLocations.Length -1;
    for(; Counter >= 0; Counter--)
    VisitedLocations[Counter] = PlayerPrefs.GetInt ("VisitedLocations_"+Counter );

}

public static void  ResetItems (){
    InventSize = IS;
    for(; InventSize > 0; InventSize--)
    Item[InventSize] = 0 ;
//	ѕосмученные локации
    Counter = VisitedLocations.Length -1;
    for(; Counter >= 0; Counter--)
    VisitedLocations[Counter] = 0 ;
    // Clears inventory counts and visited places together with WItem state.
    WItem.ResetState();
}

//	–аздать предметы
public static void  GiveItem (int NOfItems , int ItemID ){
    Item[ItemID] +=NOfItems;
                    // «десь секрет. ≈сли объект можно использовать - подать нормальное сообщение
    if(Connector.MessLineCon)
    {
            ItemName = "";
                   if (ItemID == 20 ) ItemName = UMLang.Food;
            if (ItemID == 37 ) ItemName = UMLang.Gas;
            if (ItemID == 38 ) ItemName = UMLang.Water;
            if (ItemID == 39 ) ItemName = UMLang.Item_39T;
UMMessageLine.ShowMsg (ItemName+" + "+NOfItems);
}
}

public static int  CheckItem (int ItemID ){
    return Item[ItemID];
}
}
