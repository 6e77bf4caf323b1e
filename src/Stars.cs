/*
 * Hides up to three star objects at start. Each star is turned off when the saved score for level
 * ShowOnQuest is below its threshold in PoitsForStars x, y or z.
 */
using System;
using UnityEngine;

[Serializable]
public class Stars : MonoBehaviour
{
	public int ShowOnQuest = 0;
	public Vector3 PoitsForStars = new Vector3();
	public UnityEngine.GameObject[] a = new UnityEngine.GameObject[3];
	
	public virtual void Start()
	{
		if (CoinsHandler.LevelScore[ShowOnQuest] < PoitsForStars.x)
		{
			a[0].SetActive(false);
		}
		if (CoinsHandler.LevelScore[ShowOnQuest] < PoitsForStars.y)
		{
			a[1].SetActive(false);
		}
		if (CoinsHandler.LevelScore[ShowOnQuest] < PoitsForStars.z)
		{
			a[2].SetActive(false);
		}
	}
	
}
