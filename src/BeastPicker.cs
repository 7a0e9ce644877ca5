/*
 * Loads the scene "rollercoaster3" when an object named "The Beast" is picked. It checks every
 * physics step, either through a single touch or, while the phone is held sideways with
 * "Camera_left" enabled, through a ray from a fixed screen point.
 */
using UnityEngine;

public class BeastPicker : MonoBehaviour
{

    RaycastHit hit;
    Ray ray;

    void FixedUpdate()
    {
        if (Input.touchCount == 1)
        {
            
            // Only exactly one touch counts, and the main camera turns that touch's pixel position
            // into a world ray.
            ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
            Debug.DrawLine(ray.origin, ray.direction * 10);
            if (Physics.Raycast(ray.origin, ray.direction * 10, out hit))
            {

                
                if (hit.transform.name == "The Beast")
                {
                    Debug.Log("hit");
                    Application.LoadLevel("rollercoaster3");
                }
            }
        }
        // The gaze path needs the phone sideways and the VR camera "Camera_left" switched on.
        if (Mathf.Abs(Input.gyro.gravity.x) > 0.7f && GameObject.Find("Camera_left").GetComponent<Camera>().enabled)
        {
            // No touch is needed here, because the ray starts at screen point (0,0), the
            // bottom-left corner of the screen.
            ray = Camera.main.ScreenPointToRay(new Vector2(0, 0));
            Debug.DrawLine(ray.origin, ray.direction * 10);
            if (Physics.Raycast(ray.origin, ray.direction * 100, out hit))
            {
                if (hit.transform.name == "The Beast")
                {
                    Debug.Log("hit");
                    Application.LoadLevel("rollercoaster3");
                }
            }
        }
    }
}
