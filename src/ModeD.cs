/*
 * Serializable enum of four values, Opened, OpenWithKey, Closed and Child, from zero.
 */
using UnityEngine;
using System;

[System.Serializable]
public enum ModeD {
    Opened = 0,
    OpenWithKey = 1,
    Closed = 2,
    Child = 3
};
