/*
 * Holds the player's survival stats, experience, skills, score and level progress in static fields
 * that any class can read, and saves and loads them through PlayerPrefs. Once a component of this
 * class is in a scene, its Update drains food and water over time. It refills them from the
 * inventory slots named by FoodAndWaterID, takes health when the chosen item has run out, and
 * calls NextLevel when experience reaches the threshold. ResetHars restores starting values, and
 * Heal and RestoreMana raise health or mana up to the maximum while spending an inventory item.
 */
using UnityEngine;

/// <summary>
/// Every stat is static, so all instances and all other classes share one copy of each value.
/// </summary>
public class UMHar : MonoBehaviour{ public static float PlayerHP = 100.0f;
public static float PlayerMaxHP = 100.0f;
public static float PlayerMP = 100.0f;
public static float PlayerMaxMP = 100.0f;
public static float PlayerFood = 100.0f;
public static float PlayerMaxFood = 100.0f;
public static float PlayerWater = 100.0f;
public static float PlayerMaxWater = 100.0f;
public static float PlayerCarHP = 100.0f;
public static float PlayerCarMaxHP = 100.0f;
public static float PlayerCarGas = 100.0f;
public static float PlayerCarMaxGas = 100.0f;
/// <summary>
/// Scratch value holding the current stat plus the requested amount, computed by Heal and
/// RestoreMana to choose between adding the amount and clamping to the maximum.
/// </summary>
public static float ToHeal;
/// <summary>
/// A float so that the 25% growth in NextLevel keeps its fractions, while CurrentExp stays an int
/// and is compared against it.
/// </summary>
public static float ExpToNextLevel = 100;
public static int CurrentExp = 0;

public static int PlayerLevel = 1;
public static int MagicLevel = 1;
public static int FreeSkillPoints = 0;
public static int TopScore;
public static int CurrScore;


public static string MainQuestMess = "";    //Сообщение о продвижении квеста

public static int SkillsTotal = 10;        //Длинна списка навыков

/// <summary>
/// Sized once from SkillsTotal's initial 10, giving indices 0 to 9, which SaveHar and LoadHar store
/// under the keys Skill0 to Skill9.
/// </summary>
public static int[] Skills = new int[SkillsTotal];

/// <summary>
/// Indices into UMItems.Item: x picks the food item and y the water item, and a value of 0 or less
/// turns off automatic refill for that need.
/// </summary>
public Vector2 FoodAndWaterID;

public static int LevelSeed;

public static int LevelsOpened;

public static int LevelPoints_1;
public static int LevelPoints_2;
public static int LevelPoints_3;
public static int LevelPoints_4;
public static int LevelPoints_5;

// Use this for initialization
public virtual void  Start (){

}

// Update is called once per frame
public virtual void  Update (){
    // Runs every frame, so health stays pinned at 0 for as long as car HP is at or below 0.
    if(PlayerCarHP <= 0){
        PlayerHP = 0;
    }
    if(CurrentExp >= ExpToNextLevel){   //Следующий уровень при набраном опыте
        NextLevel();
    }
    // Food drops by 0.1 per second, and at 0 or below one unit of the food item refills it to
    // PlayerMaxFood. The else binds to the inner count check, so health drains by 0.2 per second
    // only when a food item is set but its count is 0, and with x at 0 or less nothing happens.
    if(PlayerFood > 0)
    PlayerFood -= .1f * Time.deltaTime;
    else
    if(FoodAndWaterID.x > 0)
    if(UMItems.Item[(int)FoodAndWaterID.x] > 0){
    UMItems.Item[(int)FoodAndWaterID.x]--;
    PlayerFood = PlayerMaxFood;}
    else
    PlayerHP -= .2f * Time.deltaTime;             //Голод и жажд отнимает здоровье

    // Same scheme for water at twice the drain rate, and with both needs empty and both items out,
    // health falls by 0.4 per second.
    if(PlayerWater > 0)
    PlayerWater -= .2f * Time.deltaTime;
    else
    if(FoodAndWaterID.y > 0)
    if(UMItems.Item[(int)FoodAndWaterID.y] > 0){
    UMItems.Item[(int)FoodAndWaterID.y]--;
    PlayerWater = PlayerMaxWater;}
    else
    PlayerHP -= .2f * Time.deltaTime;
}

/// <summary>
/// Any experience above the threshold is discarded, and the threshold grows 100, 125, 156.25 over
/// successive levels.
/// </summary>
public virtual void  NextLevel (){
    CurrentExp = 0;             //Как только нужный уровень опыта пробили погнали дальше качаться
    ExpToNextLevel *= 1.25f;       //Общая сложность качан€ увеличиваетс€ на 25 процентов
    PlayerLevel++;                  //— каждым уровнем
    FreeSkillPoints++;              //√ерою дают немного бонусных здоровь€, маны и скиллпойнтов д€ прокачки
    PlayerHP = PlayerMaxHP;
    PlayerMP = PlayerMaxMP;
}

/// <summary>
/// Leaves TopScore, PlayerCarMaxGas, Skills and the inventory as they are.
/// </summary>
public static void  ResetHars (){
    PlayerHP = 100;
    PlayerMaxHP = 100;

    MagicLevel = 1;

    CurrScore = 0;
    PlayerFood = 100;
    PlayerWater = 100;
    PlayerMaxFood = 100;
    PlayerMaxWater  = 100;
    PlayerMP = 100;
    PlayerMaxMP = 100;

    FreeSkillPoints = 0;
CurrentExp = 0;
ExpToNextLevel = 100;
PlayerLevel = 1;

PlayerCarHP = 100.0f ;
PlayerCarMaxHP = 100.0f ;
PlayerCarGas = 100.0f ;

UMStats.UsedWarpDoor = 0;
UMStats.UsedDynamicWarpDoor = -1;
}
//---------------  якаю уровень ------------------

public static void  GenLvlSeed (){
    // The int overload of Range excludes its upper bound, so the seed is 0 to 99, and it is stored
    // as a float that LoadLvlSeed casts back.
    LevelSeed = Random.Range (0, 100);
    PlayerPrefs.SetFloat("LevelSeed", LevelSeed);
}

public static void  LoadLvlSeed (){
    LevelSeed = (int)PlayerPrefs.GetFloat("LevelSeed");
}
//_________________________Ќаша API_________________________//
public static void  SaveHar (){
    // Ints are written with SetFloat as well, and LoadHar casts them back after GetFloat, so key
    // names and types must match on both sides.
    PlayerPrefs.SetFloat ("PlayerHP" , PlayerHP );
    PlayerPrefs.SetFloat ("PlayerMP" , PlayerMP );
    PlayerPrefs.SetFloat ("MagicLevel" , MagicLevel );

    PlayerPrefs.SetFloat ("PlayerFood" , PlayerFood );
    PlayerPrefs.SetFloat ("PlayerWater" , PlayerWater );

    PlayerPrefs.SetFloat ("PlayerCarHP" , PlayerCarHP );
    PlayerPrefs.SetFloat ("PlayerCarMaxHP" , PlayerCarMaxHP );
    PlayerPrefs.SetFloat ("PlayerCarGas" , PlayerCarGas );
    PlayerPrefs.SetFloat ("PlayerCarMaxGas" , PlayerCarMaxGas );

    PlayerPrefs.SetFloat ("PlayerMaxHP" , PlayerMaxHP );
    PlayerPrefs.SetFloat ("PlayerMaxMP" , PlayerMaxMP );
    PlayerPrefs.SetFloat ("PlayerMaxFood" , PlayerMaxFood );
    PlayerPrefs.SetFloat ("PlayerMaxWater" , PlayerMaxWater );

    PlayerPrefs.SetFloat ("PlayerLevel" , PlayerLevel );            //Store this
    PlayerPrefs.SetFloat ("CurrentExp" , CurrentExp );
    PlayerPrefs.SetFloat ("ExpToNextLevel" , ExpToNextLevel );
    PlayerPrefs.SetFloat ("FreeSkillPoints" , FreeSkillPoints );

    PlayerPrefs.SetFloat ("CurrScore" , CurrScore );
    PlayerPrefs.SetFloat ("TopScore" , TopScore );

//------------------ —ки€
    SkillsTotal = 9;
    // SkillsTotal doubles as the counter: starting at 9 and counting down, it writes Skill9 to
    // Skill0 and ends at -1.
    for(; SkillsTotal >= 0; SkillsTotal--)
        PlayerPrefs.SetFloat ("Skill"+SkillsTotal , Skills[SkillsTotal] );
    }

/// <summary>
/// GetFloat returns 0 for a missing key, so loading before any save yields zeroed stats rather than
/// the defaults.
/// </summary>
public static void  LoadHar (){
    PlayerMP = PlayerPrefs.GetFloat ("PlayerMP");
    PlayerHP =  PlayerPrefs.GetFloat ("PlayerHP");
    MagicLevel = (int)PlayerPrefs.GetFloat ("MagicLevel");
    PlayerMaxMP = PlayerPrefs.GetFloat ("PlayerMaxMP");
    PlayerMaxHP = PlayerPrefs.GetFloat ("PlayerMaxHP");
    PlayerCarHP = PlayerPrefs.GetFloat ("PlayerCarHP");
    PlayerCarMaxHP = PlayerPrefs.GetFloat ("PlayerCarMaxHP");
    PlayerCarGas = PlayerPrefs.GetFloat ("PlayerCarGas");
    PlayerCarMaxGas = PlayerPrefs.GetFloat ("PlayerCarMaxGas");
    CurrentExp = (int)PlayerPrefs.GetFloat ("CurrentExp");
    PlayerLevel = (int)PlayerPrefs.GetFloat ("PlayerLevel");
    ExpToNextLevel = PlayerPrefs.GetFloat ("ExpToNextLevel");
    FreeSkillPoints = (int)PlayerPrefs.GetFloat ("FreeSkillPoints");
    CurrScore = (int)PlayerPrefs.GetFloat ("CurrScore");

    SkillsTotal = 9;
        for(; SkillsTotal >= 0; SkillsTotal--)
        Skills[SkillsTotal] = (int)PlayerPrefs.GetFloat ("Skill"+SkillsTotal );

    PlayerWater = PlayerPrefs.GetFloat ("PlayerWater");
    PlayerFood = PlayerPrefs.GetFloat ("PlayerFood");
    PlayerMaxWater = PlayerPrefs.GetFloat ("PlayerMaxWater");
    PlayerMaxFood = PlayerPrefs.GetFloat ("PlayerMaxFood");
}

//--------------  ќткрытые игровые уровн€ -----------//

public static void  LoadLevels (){
    LevelsOpened = (int)PlayerPrefs.GetFloat ("LevelsOpened");
    LevelPoints_1 = (int)PlayerPrefs.GetFloat ("LevelPoints_1" );
    LevelPoints_2 = (int)PlayerPrefs.GetFloat ("LevelPoints_2" );
    LevelPoints_3 = (int)PlayerPrefs.GetFloat ("LevelPoints_3" );
    LevelPoints_4 = (int)PlayerPrefs.GetFloat ("LevelPoints_4" );
    LevelPoints_5 = (int)PlayerPrefs.GetFloat ("LevelPoints_5" );

}

public static void  SaveLevels (){
    PlayerPrefs.SetFloat ("LevelsOpened" , LevelsOpened );
    PlayerPrefs.SetFloat ("LevelPoints_1" , LevelPoints_1 );
    PlayerPrefs.SetFloat ("LevelPoints_2" , LevelPoints_2 );
    PlayerPrefs.SetFloat ("LevelPoints_3" , LevelPoints_3 );
    PlayerPrefs.SetFloat ("LevelPoints_4" , LevelPoints_4 );
    PlayerPrefs.SetFloat ("LevelPoints_5" , LevelPoints_5 );
}

//   Heal player
public static void  Heal ( float Restore , bool UseItem ){


// Example: HP 90 of 100 with Restore 25 gives ToHeal 115, which is not below the maximum, so HP
// becomes 100, yet the message still shows + 25.
ToHeal = PlayerHP + Restore;
    if(PlayerMaxHP > PlayerHP){
        if(ToHeal < PlayerMaxHP)
            PlayerHP += Restore;
        else
        PlayerHP = PlayerMaxHP;

        UMMessageLine.ShowMsg(UMLang.Health +" + "+ Restore);
        // Slot 20 is spent only when healing actually happens, and at full health neither health
        // nor the item changes.
        if(UseItem)  UMItems.Item[20] -- ;

 }
 else
 UMMessageLine.ShowMsg (UMLang.FullHealth);
}
//   Heal player
public static void  Heal ( float Restore , int UseItem ){

ToHeal = PlayerHP + Restore;
    if(PlayerMaxHP > PlayerHP) {
        if(ToHeal < PlayerMaxHP)
            PlayerHP += Restore;
        else
        PlayerHP = PlayerMaxHP;
        UMMessageLine.ShowMsg(UMLang.Health +" + "+ Restore);
        UMItems.Item[UseItem] -- ;

}
 else
 UMMessageLine.ShowMsg (UMLang.FullHealth);
}
//   Give how much mana the player needs using this item.
public static void  RestoreMana ( float Restore , int UseItem ){

ToHeal = PlayerMP + Restore;
    // Unlike Heal, full mana shows no message, and the item is not spent.
    if(PlayerMaxMP > PlayerMP) {
        if(ToHeal < PlayerMaxMP)
            PlayerMP += Restore;
        else
        PlayerMP = PlayerMaxMP;

        UMMessageLine.ShowMsg (UMLang.ManaT +" + " + Restore);
UMItems.Item[UseItem] -- ;
    }
}
}
