/*
 * Declares an empty behaviour with no fields or message methods.
 */
using UnityEngine;

public class touchSprite : MonoBehaviour {
}
