using UnityEngine;
[System.Serializable]
public class WItem : MonoBehaviour {
    [System.NonSerialized]
    public static int ItemInRightHand;
	
	public string PlaceForItem;
	public GameObject ItemPrefab;
	public int ItemID;
	public int BulletItemID;
	public ItemT ItemType;
	public float Damage;
	public float Range;
	public float AttackSpeed = 1;
	public int AttackSoundID;
	int Timer;

    public virtual void Awake ( )   {ItemInRightHand = 0;}

    public virtual void Update ( ) {
        if (Timer != 0) {
            Timer--;
        } else {
            // Checks for the bone every 11 frames, so a bone created after a scene load is still
            // found.
            FindBones(); Timer = 10;
        }
        
        if(DownTimer != 0){DownTimer--;}
        
        if(Connector.PressedItemInInventory == ItemID){ Connector.PressedItemInInventory = 0 ; PlaceItem(); }
	}
	
	GameObject PlaceForItemO; bool UseItem; int DownTimer;
	
	public virtual void FindBones ( ) {
		// A null check on the string; an empty name would still go to GameObject.Find.
		if(PlaceForItem != null && PlaceForItemO == null){ 
			PlaceForItemO = GameObject.Find(PlaceForItem);																// Выполняет поиск кости.
			if (PlaceForItemO != null && (ItemInRightHand == ItemID) ) {ItemInRightHand = 0; PlaceItem();}									//Если была сохранена информация об оружии в руке, строка дает команду на его появление.
		}
	}
	GameObject ItemO; 
	public virtual void PlaceItem ( ) {
		// DownTimer blocks repeat toggles for 20 frames after each switch.
		// A press before FindBones has found the bone does nothing.
		if(DownTimer == 0 && PlaceForItemO != null){
			if(ItemO == null){ ItemO = (GameObject)Instantiate(ItemPrefab, PlaceForItemO.transform.position, PlaceForItemO.transform.rotation); 	//Если предмет еще не подключен. Инстантиинируем его и подключаем
				ItemO.transform.parent = PlaceForItemO.transform; UseItem = true;						// а также записываем в память использование данного предмета
			} else {
			if(ItemO.activeInHierarchy == true){UseItem = false; ItemO.SetActive(false);}				// Если оружие уже подключено то мы его выключаем. Или включаем. В зацисимости от состояния.
			else{UseItem = true; ItemO.SetActive(true);}};
		
			// Pressing the equipped item unequips it; pressing a different one takes over the
			// shared slot.
			if(ItemInRightHand != ItemID){ 
				ItemInRightHand = ItemID; SendStats(1); // Отправляем статы предметов.
				} else {
				ItemInRightHand = 0; SendStats(0); };
			DownTimer = 20;
		}
	}
	
	public static void  SaveState (){ PlayerPrefs.SetInt("ItemInRightHand",ItemInRightHand);} // Сохранение состояния предметов
	public static void  LoadState (){
		ItemInRightHand = PlayerPrefs.GetInt("ItemInRightHand");
	} // Загрузка состояния предметов
	public static void  ResetState (){ ItemInRightHand = 0;} // Сброс состояния предметов

    public virtual void SendStats ( int Mode  ){
	
		if(Mode == 1){  Connector.SwitchedWaponFlag = 1; Connector.AttackSpeed = AttackSpeed; Connector.BulletItemID = BulletItemID;		// Запись статов при использовании оружия
		// Types other than Sword, Magic and Pistol leave CurrentWeaponType unchanged.
		if(ItemType == ItemT.Sword){Connector.CurrentWeaponType = 1;} if(ItemType == ItemT.Magic){Connector.CurrentWeaponType = 2;} if(ItemType == ItemT.Pistol){Connector.CurrentWeaponType = 3;}	
		}
		
		if(Mode == 0){ Connector.CurrentWeaponType = 0; Connector.SwitchedWaponFlag = 1;	// Запись статов при отключении оружия
		}
	}
}
