/*
 * An empty behaviour that the level scenes add to their controller.
 */
using UnityEngine;

public class GCGamePaused : MonoBehaviour {
}
