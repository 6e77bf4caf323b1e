/*
 * Serializable enum with three values numbered from zero, shown and saved by Unity.
 */
using UnityEngine;

[System.Serializable]
public enum CamMode {
	FollowPlayer = 0,
	FollowPlayer3POnly = 1,
	DoNotFollowPlayer = 2
};
