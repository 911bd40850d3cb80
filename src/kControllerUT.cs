/*
 * Declares two serializable enums. ConstraintAxis names the axes X, Y and Z with values 0 to 2.
 * ControlState lists the stages of a touch-input state machine, from the first touch through
 * moving, zooming or rotating to waiting for all fingers to lift.
 */
using UnityEngine;

[System.Serializable]
public enum ConstraintAxis
{
    X = 0,
    Y = 1,
    Z = 2,
}


[System.Serializable]
public enum ControlState
{
    WaitingForFirstTouch,       // Haven't even started yet!
    WaitingForSecondTouch,      // Have one fingre down but still haven't determined what we are doing
    MovingCharacter,            // Have one fingre down				// we are moving
    WaitingForMovement,         // Have two fingres down and and are waiting to see what we are doing
    ZoomingCamera,              // Pinching the screen to zoom the camera
    RotatingCamera,             // Scrolling Camera around the player
    WaitingForNoFingers         // Waiting for the player to take their fingers off the screen to start listening to the input again (avoids unwanted accelerations).
}
