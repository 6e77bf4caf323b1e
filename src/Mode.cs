/*
 * Serializable enum of four values naming HP combinations, numbered from zero.
 */
using UnityEngine;

[System.Serializable]
public enum Mode {
    HP = 0,
    CarHP_Gasoline = 1,
    HP_MP_Exp = 2,
    HP_Food_Water = 3
};
