/*
 * Doubles damage dealt to the head, so 15 becomes 30, and passes it as a TakeDamage message to
 * Head's collider object and its parents.
 */
using System;
using UnityEngine;

[Serializable]
public class ZombieHead : MonoBehaviour
{
    public GameObject Head;

    private int DamageX2;

    public virtual void TakeDamage(int Damage)
    {
        DamageX2 = Damage * 2;
        Head.GetComponent<Collider>().SendMessageUpwards("TakeDamage", DamageX2);
    }

    public virtual void Main()
    {
    }

}
