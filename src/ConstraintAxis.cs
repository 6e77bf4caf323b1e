/*
 * Serializable enum naming the three axes X, Y and Z, numbered from zero.
 */
using UnityEngine;

[System.Serializable]
public enum ConstraintAxis {
    X = 0,
    Y = 1,
    Z = 2
};
