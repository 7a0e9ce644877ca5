using UnityEngine;

/// <summary>
/// Tap-only picker: loads "coaster1" when "Coaster" is hit, with no gaze path.
/// </summary>
public class CoasterPicker : MonoBehaviour
{

    RaycastHit hit1;
    Ray ray1;

    void FixedUpdate()
    {
        // Requires exactly one touch; two or more fingers are ignored.
        if (Input.touchCount == 1)
        {
            
            ray1 = Camera.main.ScreenPointToRay(Input.touches[0].position);
            Debug.DrawLine(ray1.origin, ray1.direction * 10);
            if (Physics.Raycast(ray1.origin, ray1.direction * 10, out hit1))
            {

               
                if (hit1.transform.name == "Coaster")
                {
                    Debug.Log("hit");
                    Application.LoadLevel("coaster1");
                }
            }
        }
    }
}
