/*
 * Adds an FPSDamageReciver component to its own GameObject when the scene starts.
 */
using UnityEngine;

[System.Serializable]
public class ScriptCleaner : MonoBehaviour
{
	GameObject Player;
	
    public virtual void Start ()
	{
		Player=gameObject;
					Player.AddComponent(typeof(FPSDamageReciver));
	}
    public virtual void Main ()
	{
	}
}
