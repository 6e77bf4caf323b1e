/*
 * Adds up to two items to the inventory on click and then hides the object.
 */
using UnityEngine;

[System.Serializable]
public class TakeItem : MonoBehaviour
{
	public string[] ItemName = new string[2];
	public int[] ItemsID = new int[2];
	public int[] ItemsQuantity = new int[2];
	
	private GameObject ThisObject;

	public virtual void Start(){
		ThisObject = gameObject;
	}
	
	public virtual void Click(){
		// ItemName is indexed by language, not by item; the name is only for the first item.
		if (ItemName[0] != null){UMMessageLine.ShowMsg("+ "+ItemsQuantity[0]+" "+ItemName[UMStats.Lang]);}
		UMItems.Item[ItemsID[0]] = UMItems.Item[ItemsID[0]] + ItemsQuantity[0];
		Connector.LastTakenItem = ItemsID[0];
		
		// The second item is added silently and only when its quantity is positive.
		if (ItemsQuantity[1] > 0){
		UMItems.Item[ItemsID[1]] = UMItems.Item[ItemsID[1]] + ItemsQuantity[1];
		}
		
		// Deactivating the object keeps it from being taken twice.
		ThisObject.SetActive(false);
	}
}
