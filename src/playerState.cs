/*
 * Declares playerState, seven movement states numbered 0 (MOVINGLEFT) to 6 (STOP).
 */
using UnityEngine;
using System;

[System.Serializable]
public enum playerState
{
	MOVINGLEFT = 0,
	MOVINGRIGHT = 1,
	JUMP = 2,
	DJUMP = 3,
	DOWN = 4,
	UP = 5,
	STOP = 6
}
