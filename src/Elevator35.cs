/*
 * Declares Elevator35, four directions numbered Right 0 through Left 3.
 */
using UnityEngine;

[System.Serializable]
public enum Elevator35
{
    Right = 0,
    Up = 1,
    Down = 2,
    Left = 3
}
