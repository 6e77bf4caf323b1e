/*
 * Subtracts incoming damage from the player's HP, or from the car's HP when Car is set.
 */
using System;
using UnityEngine;

[Serializable]
public class DamageRes : MonoBehaviour
{
	public bool Car;

	public virtual void TakeDamage(int Dam)
	{
		if (!Car)
		{
			UMHar.PlayerHP -= Dam;
		}
		else
		{
			UMHar.PlayerCarHP -= Dam;
		}
	}

	public virtual void Main()
	{
	}
}
