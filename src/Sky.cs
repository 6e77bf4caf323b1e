/*
 * Spins its first child by 0.01 degrees about its local z axis every frame, so speed follows frame
 * rate.
 */
using UnityEngine;

// Простейший скрипт, вращает объект

[System.Serializable]
public class Sky : MonoBehaviour
{
	Transform overSky;
    public virtual void Start ()
	{
		overSky=transform.GetChild(0).transform;
	}
    public virtual void Update ()
	{
		overSky.Rotate(0,0,0.01f);
	}
    public virtual void Main ()
	{
	}
}
