/*
 * Loads scene "cpaster2" when an object named "Loopingcoaster" is hit. The ray comes from a single
 * touch, or from screen point (0,0) while the phone is tilted sideways and "Camera_left" is tagged
 * "vr".
 */
using UnityEngine;

public class LoopingCoasterPicker : MonoBehaviour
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

                
                if (hit.transform.name == "Loopingcoaster")
                {
                    Debug.Log("hit");
                    Application.LoadLevel("cpaster2");
                }
            }
            
        }
        // A gravity.x magnitude above 0.7 g means the device is rolled more than about 44 degrees
        // toward landscape. Find runs only after that test passes, and a "Camera_left" object must
        // then exist.
        if (Mathf.Abs(Input.gyro.gravity.x) > 0.7f && GameObject.Find("Camera_left").tag == "vr")
        {
            ray = Camera.main.ScreenPointToRay(new Vector2(0, 0));
            Debug.DrawLine(ray.origin, ray.direction * 10);
            if (Physics.Raycast(ray.origin, ray.direction * 100, out hit))
            {
                if (hit.transform.name == "Loopingcoaster")
                {
                    Debug.Log("hit");
                    Application.LoadLevel("cpaster2");
                }
            }
        }
    }
}
