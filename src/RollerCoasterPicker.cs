/*
 * Loads scene "rollercoaster2" and logs the hit name when an object named "Roller Coaster" is hit.
 * The ray comes from a single touch or, in sideways "vr" mode, from screen point (0,0).
 */
using UnityEngine;

public class RollerCoasterPicker : MonoBehaviour
{

    RaycastHit hit;
    Ray ray;

    void FixedUpdate()
    {
        if (Input.touchCount == 1)
        {
            
            ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
            Debug.DrawLine(ray.origin, ray.direction * 10);
            if (Physics.Raycast(ray.origin, ray.direction * 10, out hit))
            {

                if (hit.transform.name == "Roller Coaster")
                {
                    Debug.Log(hit.transform.name);
                    Application.LoadLevel("rollercoaster2");
                }
            }
        }
        // The gaze path needs both conditions: more than 0.7 g of sideways gravity, and the
        // "Camera_left" object tagged "vr".
        if (Mathf.Abs(Input.gyro.gravity.x) > 0.7f && GameObject.Find("Camera_left").tag == "vr")
        {
            // ScreenPointToRay ignores the z of a screen point, so this gives the same ray as a
            // Vector2 at (0,0).
            ray = Camera.main.ScreenPointToRay(new Vector3(0, 0, 0));
            Debug.DrawLine(ray.origin, ray.direction * 10);
            if (Physics.Raycast(ray.origin, ray.direction * 100, out hit))
            {
                if (hit.transform.name == "Roller Coaster")
                {
                    Debug.Log(hit.transform.name);
                    Application.LoadLevel("rollercoaster2");
                }
            }
        }
    }
}
