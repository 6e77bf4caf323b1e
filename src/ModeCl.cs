/*
 * Serializable enum of seven values, numbered from zero, shown and saved by Unity.
 */
using UnityEngine;

[System.Serializable]
public enum ModeCl {
	MonsterStand_1 = 0,
	MonsterStand_2 = 1,
	MonsterStand_3 = 2,
	VSHA = 3,
	Save = 4,
	Heal = 5,
	Upgrade = 6
};
