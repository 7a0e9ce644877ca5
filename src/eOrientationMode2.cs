/*
 * Declares a two-member enum; NODE is 0 and TANGENT is 1.
 */
using UnityEngine;

public enum eOrientationMode2 {
	NODE,
	TANGENT,
}
