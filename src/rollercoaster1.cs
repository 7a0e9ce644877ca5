/*
 * Loads scene "rollercoaster2" when one touch's camera ray hits an object named "Roller Coaster",
 * tested each physics step.
 */
using UnityEngine;

public class rollercoaster1 : MonoBehaviour {

    RaycastHit hit;
    Ray ray;

    void FixedUpdate()
    {
        // Two or more simultaneous touches are ignored.
        if (Input.touchCount == 1)
        {
            
            ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
            Debug.DrawLine(ray.origin, ray.direction * 10);
            if (Physics.Raycast(ray.origin, ray.direction * 10, out hit))
            {

                if (hit.transform.name == "Roller Coaster")
                {
                    Debug.Log("hit");
                    Application.LoadLevel("rollercoaster2");
                }
            }
        }
    }
}
