/*
 * Declares playerState24, the same seven movement states numbered 0 to 6.
 */
using UnityEngine;

[System.Serializable]
public enum playerState24
{
	MOVINGLEFT = 0,
	MOVINGRIGHT = 1,
	JUMP = 2,
	DJUMP = 3,
	DOWN = 4,
	UP = 5,
	STOP = 6
}
