/*
 * Serializable enum with three values, Button, Picture and Score, numbered from zero.
 */
using UnityEngine;

[System.Serializable]
public enum Md {
    Button = 0,
    Picture = 1,
    Score = 2
};
