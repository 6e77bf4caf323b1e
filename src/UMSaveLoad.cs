/*
 * Saves the player's scene and position, along with item, quest and character data, to
 * PlayerPrefs, and restores them in two stages. LoadPlayer reads the stored data, starts loading
 * the saved scene and sets PlacePlayer. Update then waits until that scene is the loaded one and
 * moves the Player-tagged object to the stored coordinates. It also raises LoadInv and LoadQuest,
 * which the rest of the same Update call turns into item and quest loads.
 */
using UnityEngine;
[System.Serializable]
public class UMSaveLoad : MonoBehaviour {
    [System.NonSerialized]
    public static float PlayerX;
    [System.NonSerialized]
    public static float PlayerY;
    [System.NonSerialized]
    public static float PlayerZ;
    [System.NonSerialized]
    public static bool PlacePlayer; [System.NonSerialized]
    public static string SavedSceneName = "";
    [System.NonSerialized]
    public static GameObject PlayerOneO;
    [System.NonSerialized]
    public static bool LoadInv;
    [System.NonSerialized]
    public static bool LoadQuest;

	public virtual void  Update (){
		// The scene-name check holds the placement back until the requested scene is the loaded
		// one, so the position is not applied to a player in the scene being left.
		if(PlacePlayer == true && SavedSceneName == Application.loadedLevelName){
			PlayerX = PlayerPrefs.GetFloat("PlayerX");
			PlayerY = PlayerPrefs.GetFloat("PlayerY");
			PlayerZ = PlayerPrefs.GetFloat("PlayerZ");
			Debug.Log("UMSaveLoad: Placing Player to:" + PlayerX + "-" + PlayerY + "-" + PlayerZ);
			PlayerOneO = GameObject.FindWithTag("Player");
			PlayerOneO.transform.position = new Vector3(PlayerX,PlayerY,PlayerZ);
			PlacePlayer = false; LoadInv = true; LoadQuest = true;  NPCHandler.LoadCharacters();
		}
		
		if(LoadInv == true){ LoadInv = false; if(Connector.InventUpCon == true) {UMItems.LoadItems(); WItem.LoadState();}} if(LoadQuest == true){ LoadQuest = false; if(Connector.QestSysCon == true) {UMQuests.LoadQuest();}} 
	}
	public static  void  SavePlayer (){ //Сохранение игрока
		if(Connector.PON == null){Debug.Log("UMSaveLoad: Saving failed. Can't find player.");} else { // проверка на существованиe игрока
			PlayerPrefs.SetFloat("SaveSlot",1);
			SavedSceneName = Connector.CurrentScene; //Получаем ссылку на текущую сцену
			//Сохранение инвентаря
			if(Connector.InventUpCon == true){
				// When Connector.FPSCon is set, rounds in the magazine are added to item 39 and
				// the magazine is emptied before items are saved; for example, 30 held plus 7
				// loaded is stored as 37.
				if(Connector.FPSCon == true){UMItems.Item[39] = (UMItems.Item[39] + Connector.BulletsInMagazine); Connector.BulletsInMagazine = 0;}
				UMItems.SaveItems(); WItem.SaveState(); NPCHandler.SaveCharecters();
			}
			//Сохранение квестов
			if(Connector.QestSysCon == true){	UMQuests.SaveQuest();}
			//Сообщ. о сохранении
			if(Connector.MessLineCon == true){UMMessageLine.ShowMsg(UMLang.GameSaved);}
			UMHar.SaveHar();
			UMHar.SaveLevels();
			//Сохранение игрока
			PlayerOneO = GameObject.FindWithTag("Player");
			// The position and scene name are written only when a Player-tagged object exists.
			// Otherwise items and quests are still saved, but LoadPlayer keeps the previously
			// stored scene name, if any.
			if(PlayerOneO != null){
				PlayerX = PlayerOneO.transform.position.x;
				PlayerY = PlayerOneO.transform.position.y;
				PlayerZ = PlayerOneO.transform.position.z;	
				PlayerPrefs.SetFloat("PlayerX",PlayerX);
				PlayerPrefs.SetFloat("PlayerY",PlayerY);
				PlayerPrefs.SetFloat("PlayerZ",PlayerZ);			
				PlayerPrefs.SetString("SavedSceneName",SavedSceneName);	
				PlayerPrefs.SetInt("UsedDynamicWarpDoor",UMStats.UsedDynamicWarpDoor);
				Debug.Log("UMSaveLoad: Saving " + Connector.PON + " in:" + PlayerX + "-" + PlayerY + "-" + PlayerZ);
			} else {Debug.Log("UMSaveLoad: Saving failed. Can't find player.");}
		}
	}
	public static  void  LoadPlayer (){ //Загрузка игрока
		PlacePlayer = false;
		// A missing key yields -1 here, the same value UMStats.UsedDynamicWarpDoor starts with.
		UMStats.UsedDynamicWarpDoor = PlayerPrefs.GetInt("UsedDynamicWarpDoor", -1);
		SavedSceneName = PlayerPrefs.GetString("SavedSceneName"); //Проверка на наличие сохраенияой сцены и позиции
		UMHar.LoadHar();
		UMHar.LoadLevels();
		UMHar.LoadLvlSeed();
		if(Connector.QestSysCon == true){UMQuests.LoadQuest();}
		if(string.IsNullOrEmpty(SavedSceneName)){Debug.Log("UMSaveLoad: Loading failed. Nothing to load.");} else {
			Debug.Log("UMSaveLoad: Loading:" + SavedSceneName); //Если есть, то грузимся дальше! (Та функция что выше)
			Application.LoadLevel(SavedSceneName);
			PlacePlayer = true;
		}
	}
}
