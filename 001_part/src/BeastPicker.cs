using UnityEngine;

/// <summary>
/// Loads "rollercoaster3" when "The Beast" is tapped, or gazed at while the phone is sideways.
/// </summary>
public class BeastPicker : MonoBehaviour
{

    RaycastHit hit1;
    Ray ray1;

    void FixedUpdate()
    {
        if (Input.touchCount == 1)
        {
            
            ray1 = Camera.main.ScreenPointToRay(Input.touches[0].position);
            Debug.DrawLine(ray1.origin, ray1.direction * 10);
            // Scaling the direction does not limit range; the ray length is unbounded.
            if (Physics.Raycast(ray1.origin, ray1.direction * 10, out hit1))
            {

                
                if (hit1.transform.name == "The Beast")
                {
                    Debug.Log("hit");
                    Application.LoadLevel("rollercoaster3");
                }
            }
        }
        // The gaze path needs the phone sideways and the VR camera "Camera_left" switched on.
        if (Mathf.Abs(Input.gyro.gravity.x) > 0.7f && GameObject.Find("Camera_left").GetComponent<Camera>().enabled)
        {
            // Gaze ray from the bottom-left screen corner, as in the other pickers.
            ray1 = Camera.main.ScreenPointToRay(new Vector2(0, 0));
            Debug.DrawLine(ray1.origin, ray1.direction * 10);
            if (Physics.Raycast(ray1.origin, ray1.direction * 100, out hit1))
            {
                if (hit1.transform.name == "The Beast")
                {
                    Debug.Log("hit");
                    Application.LoadLevel("rollercoaster3");
                }
            }
        }
    }
}
