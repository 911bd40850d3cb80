/*
 * Declares playerState47: the seven movement states plus GravityDown 7 and GravityUp 8.
 */
using UnityEngine;

[System.Serializable]
public enum playerState47
{
	MOVINGLEFT = 0,
	MOVINGRIGHT = 1,
	JUMP = 2,
	DJUMP = 3,
	DOWN = 4,
	UP = 5,
	STOP = 6,
	GravityDown = 7,
	GravityUp = 8
}
