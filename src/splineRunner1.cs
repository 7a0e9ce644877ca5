/*
 * Declares three enums and OnEndCallback1, a no-argument void delegate, each name ending in 1.
 */
using UnityEngine;

public enum eEndPointsMode1 {
	AUTO,
	AUTOCLOSED,
	EXPLICIT
}
public enum eWrapMode1 {
	ONCE,
	LOOP,	
}
public enum eOrientationMode1 {
	NODE,
	TANGENT,
}
public delegate void OnEndCallback1();
