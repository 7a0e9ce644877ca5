/*
 * Declares three enums and OnEndCallback, a delegate taking and returning nothing.
 */
using UnityEngine;

public enum eEndPointsMode {
	AUTO,
	AUTOCLOSED,
	EXPLICIT
}
public enum eWrapMode {
	ONCE,
	LOOP,	
}
public enum eOrientationMode {
	NODE,
	TANGENT,
}
public delegate void OnEndCallback();
