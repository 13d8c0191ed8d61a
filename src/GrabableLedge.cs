/*
 * Holds three Inspector-set 2D positions; the class itself reads none of them.
 */
using UnityEngine;

public class GrabableLedge : MonoBehaviour
{
    public Vector2 leftGrabPosition;
    public Vector2 rightGrabPosition;
    public Vector2 topClimbPosition;
}
