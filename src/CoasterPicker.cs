/*
 * Loads scene "coaster1" when a single touch's camera ray hits an object named "Coaster", checked
 * each physics step.
 */
using UnityEngine;

public class CoasterPicker : MonoBehaviour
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

               
                // Matching uses the exact object name, so renaming the object in the scene stops
                // the pick.
                if (hit.transform.name == "Coaster")
                {
                    Debug.Log("hit");
                    Application.LoadLevel("coaster1");
                }
            }
        }
    }
}
