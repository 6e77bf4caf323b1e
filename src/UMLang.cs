/*
 * Keeps the game's user-facing text in static fields that other classes read directly, such as
 * UMHar's heal messages and the pickup names in UMItems.GiveItem. Start sets the two language
 * names once, each written in its own language. Update reassigns most other fields every frame
 * from the branch picked by UMStats.Lang, with 0 for English and 1 for Russian. Because of this,
 * changing UMStats.Lang switches the text by the next frame without any reload. Any other Lang
 * value leaves the last assigned text in place.
 */
using UnityEngine;

// Содержит Строки с различными названиями и сообщениями на языке игры
public class UMLang : MonoBehaviour{ 

//	Языковой пакет
public static string NewGame = "";
/// <summary>
/// Menu and pause labels, reassigned with all the others in each frame's Update pass.
/// </summary>
public static string StartGame = "";
public static string LoadGame = "";
public static string SaveGame = "";
public static string GameSaved = "";
public static string Options = "";
public static string Exit = "";
public static string Back = "";
public static string LangTe = "";
/// <summary>
/// English and Russian are set only in Start, not in Update, so each keeps its own language
/// whatever UMStats.Lang holds.
/// </summary>
public static string English = "";
public static string Russian = "";
public static string Pause = "";
public static string Continue = "";
public static string Stats = "";
public static string Store = "";
public static string LevelT = "";
public static string SensT = "";
/// <summary>
/// UMHar.Heal shows this text followed by " + " and the requested amount, while RestoreMana uses
/// ManaT in the same way.
/// </summary>
public static string Health = "";
public static string Death = "";
public static string ManaT = "";
public static string PriceT = "";
public static string Exp = "";
public static string Gas = "";
public static string Norm = "";
public static string Slow = "";
public static string Fast = "";
public static string Score = "";
public static string OpenT = "";
public static string CloseT = "";
public static string LockedT = "";
public static string TalkT = "";
public static string TakeT = "";
public static string UseT = "";
public static string LookT = "";
public static string CollectT = "";
public static string KillT = "";
public static string BuyT = "";
public static string LeaveT = "";
public static string ComeBackTomorrow = "";
public static string WasNotKilled = "";
/// <summary>
/// Shown by both Heal overloads when health is already at its maximum, in which case no item is
/// spent.
/// </summary>
public static string FullHealth = "";
public static string NotDone = "";
public static string LevelClear = "";
public static string HaveNoTime = "";
public static string Yes = "";
public static string No = "";
public static string MilitaryBuncer = "";
public static string BossFight = "";
public static string Cemetery = "";
/// <summary>
/// Lowercase in English so it can sit inside a longer sentence rather than stand as a title.
/// </summary>
public static string theBoss = "";
public static string UpgradeHealth = "";
public static string CansFood = "";
/// <summary>
/// UMItems.GiveItem names pickups with Food for item 20, Gas for 37, Water for 38 and Item_39T for
/// 39, and any other ID gets no name before " + " and the count.
/// </summary>
public static string Water = "";
public static string Food = "";
public static string Tutorial_1 = "";
public static string Day = "";
public static string Taken = "" ;
public static string Upgrades ="";
public static string Item_39T ="";

public static string PartsT = "";

/// <summary>
/// SOD and its three numbered variants are set together in both language branches.
/// </summary>
public static string SOD = "";
public static string SOD_1 = "";
public static string SOD_2 = "";
public static string SOD_3 = "";

public static string TooMany = "";
public static string PostA = "";
public static string NightWalk = "";

public static string Upgr_1 = "";
public static string Upgr_11 = "";
/// <summary>
/// Upgr_noten, Upgr_11 and Upgr_12 end in a space in both languages, so text appended after them
/// stays separated.
/// </summary>
public static string Upgr_noten = "";
public static string Upgr_12 = "";

public static string MoreOfThem = "";
public static string YouHaveIt = "";

public static string BuyFull = "";
public static string BuyNo_ad = "";

/// <summary>
/// These three lines name the same places as Store, ConS and DungL, so a renamed place needs edits
/// in both groups and in both branches.
/// </summary>
public static string NAStore1 = "";
public static string NACon1 = "";
public static string NADead1 = "";

public static string MessBunc_1 = "";

public static string ConS = "";
public static string DungL = "" ;

public static string MilBMsg = "";
/// <summary>
/// The counts in these objective lines are typed into the text, so the English and Russian versions
/// must be edited by hand to keep them in step.
/// </summary>
public static string MainObj = "";
public static string MainObj1 = "";	//Вывод в чат за монстрами.
// Use this for initialization
public virtual void  Start (){
    // Assigned once, because these names do not depend on the chosen language.
    English = "English";
    Russian = "Русский";
}

// Update is called once per frame
public virtual void  Update (){
// Every frame this branch reassigns the whole English set; each assignment only stores a reference
// to a string literal, so it builds no new strings.
if(UMStats.Lang == 0){                      // Английский
    NewGame = "New Game";
    StartGame = "Start Game";
    LoadGame = "Load Game";
    SaveGame = "Save Game";
    GameSaved = "Game saved";
    Options = "Options";
    Exit = "Exit";
    Back = "Back";
    LangTe = "Language";
    Pause = "Pause";
    Continue = "Continue";
    SensT =  "Cursor speed";
    Stats = "Stats";
    Store = "Store";
    LevelT = "Lvl.";
    Health = "Health";
    Death = "Death";
    ManaT = "Mana";
    Exp = "Exp";
    Gas = "Gas";
    Norm = "Normal";
    Slow = "Slow";
    Fast = "Fast";
    Score = "Score";
    OpenT = "Open";
    CloseT = "Close";
    TalkT = "Talk";
    LockedT = "Its locked";
    TakeT = "Take";
    UseT = "Use";
    LookT = "Look";
    CollectT = "Collect" ;
    KillT = "Kill";
    BuyT = "Buy";
    LeaveT = "Leave";
    ComeBackTomorrow = "Come back tomorrow.";
    WasNotKilled = "You have not killed this monster.";
    FullHealth = "You have a maximum health.";
    NotDone = "I can't leave right now";
    LevelClear = "Level cleared";
    HaveNoTime = "I don't have time for that!";
    Yes = "Yes";
    No = "No";
    theBoss = "the boss";
    UpgradeHealth = "Upgrades your maximum health.";
    CansFood = "cans of canned food.";
    Water = "Water";
    Food = "Food";
    Tutorial_1 = "Move the joysticks on the screen to move your character.";
    Day = "Day";
    Upgrades = "Upgrades";
    Item_39T = "Bullets";
    PartsT = "spare parts";

    SOD = "City of the dead";
    SOD_1 = "Restless shadows";
    SOD_2 = "Industrial waste";
    SOD_3 = "Path of the Dead";

    TooMany = "Too many of them";
    PostA = "Post-apocalyptic shopping";
    NightWalk = "Night walk";

    Upgr_1 = "Use spare parts to upgrade the bunker.";
    Upgr_noten = "Not enough of ";
    Upgr_11 = "Armory. Gives more bullets. ";
    Upgr_12 = "Medical Room. Restores health. ";

    PriceT =  "Price:";
    MoreOfThem = "New monsters are coming from the darkness.";
    YouHaveIt =  "You already have this item";

    BuyFull = "Buy the full version of the game.";
    BuyNo_ad = "Ad free version";

    NAStore1 = "You can't get to the store. Too many zombies roaming around.";
    NACon1 = "You can't get to the construction site. Too many zombies roaming around.";
    NADead1 = "You can't get to the dungeon. Too many zombies roaming around.";

    ConS ="Construction site";
    DungL = "Dungeon";

    MessBunc_1 = "You have noticed that nights becomes suspiciously quiet. Night missions unlocked.";
    MilBMsg = "Looks like its a military bunker. I'll check it later. (Level unlocked)";

    MilitaryBuncer = "Military Bunker";
    BossFight = "Boss fight";
    Cemetery =  "Cemetery";

    // The same objective appears in the Russian branch, and both must name the same number of
    // zombies.
    MainObj = "You can't get anywhere while more than 80 zombies roam the streets.";
    MainObj1 = "Collect 20 ghost candles to summon a boss";
}

// The Russian branch assigns exactly the same fields as the English one, so switching languages
// never leaves a field in the previous language.
if(UMStats.Lang == 1){                   // Русский

    NewGame = "Новая Игра";
    StartGame = "Начать Игру";
    LoadGame = "Загрузить";
    SaveGame = "Сохранить";
    GameSaved = "Игра сохранена";
    Options = "Опции";
    Exit = "Выход";
    Back = "Назад";
    LangTe = "Язык";
    Pause = "Пауза";
    Continue = "Продолжить";
    SensT =  "Скорость курсора";
    Stats = "Характеристики";
    Store = "Магазин";
    LevelT = "Ур.";
    Health = "Здоровье";
    Death = "Смерть";
    ManaT = "Мана";
    Exp = "Опыт";
    Gas = "Бензин";
    Norm = "Норм";
    Slow = "Медленно";
    Fast = "Быстро";
    Score = "Счет";
    OpenT = "Открыть";
    CloseT = "Закрыть";
    TalkT = "Говорить";
    LockedT = "Тут закрыто";
    TakeT = "Взять";
    UseT = "Использовать";
    LookT = "Смотреть";
    CollectT = "Соберите" ;
    KillT = "Убейте";
    BuyT = "Купить";
    LeaveT = "Уйти";
    ComeBackTomorrow = "Приходите завтра.";
    WasNotKilled = "Вы еще не убили этого монстра.";
    FullHealth = "У вас максимум здоровья";
    NotDone = "Я не могу уйти прямо сейчас";
    LevelClear = "Уровень пройден";
    HaveNoTime = "У меня нет на это времени!";
    Yes = "Да";
    No = "Нет";
    theBoss = "босса";
    UpgradeHealth = "Улучшает максимальное здоровье.";
    CansFood = "банок с едой.";
    Water = "Вода";
    Food = "Еда";
    Tutorial_1 = "Двигайте джойстики на экране что бы двигать персонажа.";
    Day = "День";
    Upgrades = "Улучшения";
    Item_39T = "Пули";
    PartsT = "запчастей";

    SOD = "Город мертвых";
    SOD_1 = "Беспокойные тени";
    SOD_2 = "Индустриальный мусор";
    SOD_3 = "Путь мертвых";

    TooMany = "Их слишком много";
    PostA = "Постапокалиптический шоппинг";
    NightWalk = "Ночная прогулка";

    Upgr_1 = "Используйте запасные части что бы улучшить бункер.";
    // Keeps the trailing space of its English counterpart, so the same appended text works in both
    // languages.
    Upgr_noten = "Нехватает ";
    Upgr_11 = "Оружейная. Дает больше патронов. ";
    Upgr_12 = "Медпункт. Восстанавливает здоровье. ";

    PriceT = "Цена:";
    MoreOfThem = "Новые монстры приходят из тьмы.";
    YouHaveIt = "У вас есть этот предмет";
    BuyFull = "Купите полную версию игры.";
    BuyNo_ad = "Версия без рекламы";

    NAStore1 = "Вы не можете попасть в магазин. Слишком много зомби бродит вокруг.";
    NACon1 = "Вы не можете попасть на стройку. Слишком много зомби бродит вокруг.";
    NADead1 = "Вы не можете попасть в подземелье. Слишком много зомби бродит вокруг.";

    ConS = "Стройка";
    DungL = "Подземелье" ;

    MessBunc_1 = "Вы заметили, что ночью становится подозрительно тихо. Ночные миссии открыты.";
    MilBMsg = "Похоже на военный бункер. Надо проверить потом. (Новая карта открыта)";

    MilitaryBuncer = "Бункер военных";
    BossFight = "Битва с боссом";
    Cemetery = "Кладбище";

    // Must carry the same count as the English MainObj, because both are chosen by the same
    // UMStats.Lang check.
    MainObj = "Вы не сможете никуда попасть пока больше 80 зомби бродит на улицах.";
    MainObj1 = "Нужно собрать 20 призрачных свечей, что бы вызвать босса";
}
}
}
