/*
 * Holds the states of eleven main quests, eleven side quests and a day counter as static integers,
 * so any script can read or change them without a reference to a component. Callers read and write
 * one quest through CheckQuest and SetQuest by numeric id. NewGame zeroes everything for a fresh
 * run, and SaveQuest and LoadQuest copy the whole set to and from PlayerPrefs. The component's
 * Start is empty, so every operation is a static call made from other code, such as UMSaveLoad.
 */
using UnityEngine;

[System.Serializable]
public class UMQuests : MonoBehaviour {
/// <summary>
/// Each field holds a quest state as a plain integer whose meaning is set by the callers of
/// SetQuest. It is 0 after NewGame, and also after LoadQuest for a key that was never saved.
/// </summary>
[System.NonSerialized]
	public static int mainQuest; [System.NonSerialized]
	public static int mainQuest_1; [System.NonSerialized]
	public static int mainQuest_2; [System.NonSerialized]
	public static int mainQuest_3; [System.NonSerialized]
	public static int mainQuest_4; [System.NonSerialized]
	public static int mainQuest_5; [System.NonSerialized]
	public static int mainQuest_6; [System.NonSerialized]
	public static int mainQuest_7; [System.NonSerialized]
	public static int mainQuest_8; [System.NonSerialized]
	public static int mainQuest_9; [System.NonSerialized]
	public static int mainQuest_10; [System.NonSerialized]
	public static int sideQuest; [System.NonSerialized]
	public static int sideQuest_1; [System.NonSerialized]
	public static int sideQuest_2; [System.NonSerialized]
	public static int sideQuest_3; [System.NonSerialized]
	public static int sideQuest_4; [System.NonSerialized]
	public static int sideQuest_5; [System.NonSerialized]
	public static int sideQuest_6; [System.NonSerialized]
	public static int sideQuest_7; [System.NonSerialized]
	public static int sideQuest_8; [System.NonSerialized]
	public static int sideQuest_9; [System.NonSerialized]
	public static int sideQuest_10; [System.NonSerialized]
	public static int DaysPassed; [System.NonSerialized]
	public static  int ReturnValue; 
	
	

	public virtual void  Start (){}

	


	
	/// <summary>
	/// Resets only the values in memory. Keys already in PlayerPrefs keep their old numbers until
	/// SaveQuest overwrites them, so a LoadQuest before the next save brings the previous values
	/// back.
	/// </summary>
	public static  void  NewGame (){ //Квесты при новой игре
		mainQuest = 0; mainQuest_1 = 0; mainQuest_2 = 0; mainQuest_3 = 0; mainQuest_4 = 0; mainQuest_5 = 0; mainQuest_6 = 0; mainQuest_7 = 0; mainQuest_8 = 0; mainQuest_9 = 0;  mainQuest_10 = 0;
		sideQuest = 0; sideQuest_1 = 0; sideQuest_2 = 0; sideQuest_3 = 0; sideQuest_4 = 0; sideQuest_5 = 0; sideQuest_6 = 0; sideQuest_7 = 0; sideQuest_8 = 0; sideQuest_9 = 0;  sideQuest_10 = 0;
		DaysPassed = 0;
	}
	
	/// <summary>
	/// Each value is written with SetFloat although the fields are int. The implicit conversion is
	/// exact for magnitudes up to 16,777,216, so states in that range come back unchanged through
	/// LoadQuest.
	/// </summary>
	public static  void  SaveQuest () { //Функция сохранения квестов
		PlayerPrefs.SetFloat("mainQuest",mainQuest);  PlayerPrefs.SetFloat("mainQuest_1",mainQuest_1); PlayerPrefs.SetFloat("mainQuest_2",mainQuest_2);
		PlayerPrefs.SetFloat("mainQuest_3",mainQuest_3);  PlayerPrefs.SetFloat("mainQuest_4",mainQuest_4); PlayerPrefs.SetFloat("mainQuest_5",mainQuest_5); PlayerPrefs.SetFloat("mainQuest_6",mainQuest_6); PlayerPrefs.SetFloat("mainQuest_7",mainQuest_7);
		PlayerPrefs.SetFloat("mainQuest_8",mainQuest_8);  PlayerPrefs.SetFloat("mainQuest_9",mainQuest_9); PlayerPrefs.SetFloat("mainQuest_10",mainQuest_10);
		PlayerPrefs.SetFloat("sideQuest",sideQuest);  PlayerPrefs.SetFloat("sideQuest_1",sideQuest_1); PlayerPrefs.SetFloat("sideQuest_2",sideQuest_2); PlayerPrefs.SetFloat("sideQuest_3",sideQuest_3); PlayerPrefs.SetFloat("sideQuest_4",sideQuest_4);
		PlayerPrefs.SetFloat("sideQuest_5",sideQuest_5);  PlayerPrefs.SetFloat("sideQuest_6",sideQuest_6); PlayerPrefs.SetFloat("sideQuest_7",sideQuest_7); PlayerPrefs.SetFloat("sideQuest_8",sideQuest_8); PlayerPrefs.SetFloat("sideQuest_9",sideQuest_9);
		// DaysPassed is saved with the quests but has no id in CheckQuest or SetQuest; it is
		// reached only through the field itself.
		PlayerPrefs.SetFloat("sideQuest_10",sideQuest_10); PlayerPrefs.SetFloat("DaysPassed",DaysPassed);
	}
	/// <summary>
	/// Reads each key with GetFloat and truncates it to int. A key never written reads as 0, so
	/// loading before any save acts like NewGame for that field. The key names must match those in
	/// SaveQuest one for one.
	/// </summary>
	public static  void  LoadQuest (){ //Функция загрузки квестов
		mainQuest = (int)PlayerPrefs.GetFloat("mainQuest");  mainQuest_1 = (int)PlayerPrefs.GetFloat("mainQuest_1"); mainQuest_2 = (int)PlayerPrefs.GetFloat("mainQuest_2");
		mainQuest_3= (int)PlayerPrefs.GetFloat("mainQuest_3");  mainQuest_4 = (int)PlayerPrefs.GetFloat("mainQuest_4"); mainQuest_5 = (int)PlayerPrefs.GetFloat("mainQuest_5"); mainQuest_6 = (int)PlayerPrefs.GetFloat("mainQuest_6"); mainQuest_7 = (int)PlayerPrefs.GetFloat("mainQuest_7"); mainQuest_8 = (int)PlayerPrefs.GetFloat("mainQuest_8"); mainQuest_9 = (int)PlayerPrefs.GetFloat("mainQuest_9");
		mainQuest_10 = (int)PlayerPrefs.GetFloat("mainQuest_10");sideQuest = (int)PlayerPrefs.GetFloat("sideQuest"); sideQuest_1 = (int)PlayerPrefs.GetFloat("sideQuest_1");
		sideQuest_2= (int)PlayerPrefs.GetFloat("sideQuest_2");  sideQuest_3= (int)PlayerPrefs.GetFloat("sideQuest_3"); sideQuest_4 = (int)PlayerPrefs.GetFloat("sideQuest_4"); sideQuest_5 = (int)PlayerPrefs.GetFloat("sideQuest_5"); sideQuest_6 = (int)PlayerPrefs.GetFloat("sideQuest_6"); sideQuest_7 =(int)PlayerPrefs.GetFloat("sideQuest_7"); sideQuest_8 = (int)PlayerPrefs.GetFloat("sideQuest_8");
		sideQuest_9= (int)PlayerPrefs.GetFloat("sideQuest_9");   sideQuest_10 = (int)PlayerPrefs.GetFloat("sideQuest_10"); DaysPassed = (int)PlayerPrefs.GetFloat("DaysPassed");
	}
	
	/// <summary>
	/// Maps an id to one field: 0 gives mainQuest, 1–10 give mainQuest_1 to mainQuest_10, 11 gives
	/// sideQuest, and 12–21 give sideQuest_(id − 11), so id 15 reads sideQuest_4. The tests are
	/// separate ifs in mixed order, but each id matches at most one of them, so the order does not
	/// change the result.
	/// </summary>
	public static  int CheckQuest ( int IdOfQuest  ){//Функция проверки для квестов. Возврашает состояние квеста в квестовой системе по id квеста
		if(IdOfQuest == 0){ReturnValue = mainQuest;} if(IdOfQuest == 1){ReturnValue = mainQuest_1;} if(IdOfQuest == 6){ReturnValue = mainQuest_6;} if(IdOfQuest == 2){ReturnValue = mainQuest_2;} if(IdOfQuest == 7){ReturnValue = mainQuest_7;}
		if(IdOfQuest == 3){ReturnValue = mainQuest_3;} if(IdOfQuest == 8){ReturnValue = mainQuest_8;} if(IdOfQuest == 4){ReturnValue = mainQuest_4;} if(IdOfQuest == 9){ReturnValue = mainQuest_9;} if(IdOfQuest == 5){ReturnValue = mainQuest_5;}
		if(IdOfQuest == 10){ReturnValue = mainQuest_10;} if(IdOfQuest == 11){ReturnValue = sideQuest;} if(IdOfQuest == 12){ReturnValue = sideQuest_1;} if(IdOfQuest == 17){ReturnValue = sideQuest_6;} if(IdOfQuest == 13){ReturnValue = sideQuest_2;}
		if(IdOfQuest == 18){ReturnValue = sideQuest_7;} if(IdOfQuest == 14){ReturnValue = sideQuest_3;} if(IdOfQuest == 19){ReturnValue = sideQuest_8;} if(IdOfQuest == 15){ReturnValue = sideQuest_4;}if(IdOfQuest == 20){ReturnValue = sideQuest_9;}
		// An id outside 0–21 matches no test and leaves the shared ReturnValue as the last
		// matching call set it. The method then returns that earlier state, or 0 if nothing has
		// matched yet.
		if(IdOfQuest == 16){ReturnValue = sideQuest_5;} if(IdOfQuest == 21){ReturnValue = sideQuest_10;} 
		return (ReturnValue);
	}
	/// <summary>
	/// Uses the same id table as CheckQuest, so SetQuest(18, 2) stores 2 in sideQuest_7 and
	/// CheckQuest(18) then returns 2. An id outside 0–21 changes nothing, and the new state stays
	/// in memory until SaveQuest writes it out.
	/// </summary>
	public static  void  SetQuest ( int IdOfQuest, 	int SetState  ){ //Функция установки квеста. В квестовой системе устанавливается состояние по id требуемого квеста
		if(IdOfQuest == 0){mainQuest = SetState;} if(IdOfQuest == 1){mainQuest_1 = SetState;} if(IdOfQuest == 6){mainQuest_6 = SetState;} if(IdOfQuest == 2){mainQuest_2 = SetState;} if(IdOfQuest == 7){mainQuest_7 = SetState;}
		if(IdOfQuest == 3){mainQuest_3 = SetState;} if(IdOfQuest == 8){mainQuest_8 = SetState;} if(IdOfQuest == 4){mainQuest_4 = SetState;} if(IdOfQuest == 9){mainQuest_9 = SetState;} if(IdOfQuest == 5){mainQuest_5 = SetState;}
		if(IdOfQuest == 10){mainQuest_10 = SetState;} if(IdOfQuest == 11){sideQuest = SetState;} if(IdOfQuest == 12){sideQuest_1 = SetState;} if(IdOfQuest == 17){sideQuest_6 = SetState;} if(IdOfQuest == 13){sideQuest_2 = SetState;}
		if(IdOfQuest == 18){sideQuest_7 = SetState;} if(IdOfQuest == 14){sideQuest_3 = SetState;} if(IdOfQuest == 19){sideQuest_8 = SetState;} if(IdOfQuest == 15){sideQuest_4 = SetState;}if(IdOfQuest == 20){sideQuest_9 = SetState;}
		if(IdOfQuest == 16){sideQuest_5 = SetState;} if(IdOfQuest == 21){sideQuest_10 = SetState;}
	}
}
