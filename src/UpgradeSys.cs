using UnityEngine;
using System;

/// <summary>
/// Stored as integers; renumbering changes which choice saved data means.
/// </summary>
[System.Serializable]
public enum UpgradeSys {
	Normal = 0,
	Simple = 1
};
