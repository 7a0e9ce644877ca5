using UnityEngine;

namespace ZenFulcrum.Track
{
/// <summary>
/// Pushes the body while it is within triggerDistance.
/// </summary>
public class ReverseForce : MonoBehaviour
{
    public Rigidbody thingToReverse;

    public float triggerDistance;

    public Vector3 force;

    void FixedUpdate()
    {
        if (Vector3.Distance(thingToReverse.transform.position, transform.position) < triggerDistance)
        {
            // Added every physics step while in range, using AddForce's default force mode.
            thingToReverse.AddForce(force);
        }
    }
}
}
