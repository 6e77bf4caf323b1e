/*
 * Receives damage messages and subtracts each amount from the static UMHar.PlayerHP value.
 */
using UnityEngine;

[System.Serializable]
public class FPSDamageReciver : MonoBehaviour
{
    public virtual void Start ()
	{
	}
	public virtual void TakeDamage (float TakenDamage)
	{
		UMHar.PlayerHP-=TakenDamage;
	}
    public virtual void Main ()
	{
	}
}
