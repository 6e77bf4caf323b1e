/*
 * Polls the health of the Monster component on its own object using a frame counter. Couner counts
 * from 10 down to 0 and the read happens on the frame it is 0, so HP is read once every 11 frames.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemDrop : MonoBehaviour
{
    private GameObject MonsterObj;

    private int MonsterHP;

    private int Couner;

    public GameObject[] d;

    public virtual void Start()
    {
        MonsterObj = gameObject;
    }

    public virtual void Update()
    {
        if (Couner > 0)
        {
            --Couner;
        }
        else
        {
            Couner = 10;
            MonsterHP = (int)((Monster)MonsterObj.GetComponent(typeof(Monster))).MonsterHPCheck();
        }
    }

    public virtual void Main()
    {
    }

    public ItemDrop() : base()
    {
        MonsterHP = 100;
        Couner = 10;
        d = new GameObject[10];
    }

}
