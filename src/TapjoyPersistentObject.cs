/*
 * Holds a ray, a raycast hit and a TextMesh reference, with no behaviour of its own.
 */
using UnityEngine;

public class TapjoyPersistentObject : MonoBehaviour
{
    Ray ray;
    RaycastHit rayCastHit;

    public TextMesh getTapPointsText;
}
