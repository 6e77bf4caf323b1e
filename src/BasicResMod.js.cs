/*
 * Sets the shared monster budget that spawners draw from. Start resets it to 100 and then lowers
 * it to the per-map cap, so a cap of 150 still gives 100 and the default of 20 gives 20.
 */
using System;
using UnityEngine;

[Serializable]
public class BasicResMod : MonoBehaviour
{
    public int MaxMonstersOnThisMap;

    [NonSerialized]
    public static int MaxMonsters;

    static BasicResMod()
    {
        MaxMonsters = 100;
    }

    public virtual void Start()
    {
        MaxMonsters = 100;
        if (MaxMonstersOnThisMap < MaxMonsters)
        {
            MaxMonsters = MaxMonstersOnThisMap;
        }
        Debug.Log("Maximum of monsters is:." + MaxMonsters);
    }

    public virtual void Main()
    {
    }

    public BasicResMod() : base()
    {
        MaxMonstersOnThisMap = 20;
    }

}
