/*
 * Names the three world axes as serializable values numbered zero to two.
 */
using UnityEngine;

[System.Serializable]
public enum ConstraintAxis {
	X = 0,
	Y = 1,
	Z = 2,
}
