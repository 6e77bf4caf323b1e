/*
 * Serializable enum with three values, Sword, Pistol and Magic, numbered from zero.
 */
using UnityEngine;

[System.Serializable]
public enum ItemT {
    Sword = 0,
    Pistol = 1,
    Magic = 2
};
