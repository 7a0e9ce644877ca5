using UnityEngine;

/// <summary>
/// Wraps the camera in two new parents so a fixed landscape correction can sit between the gyro
/// rotation and the level.
/// </summary>
public class GyroCameraRig : MonoBehaviour
{

    static public bool gyroBool;
    Gyroscope gyro;
    Quaternion quatMult;
    Quaternion quatMap;
    GameObject camGrandparent;
    Quaternion rotFix = Quaternion.identity;

    void Awake()
    {
    }
    void Start()
    {

        // Read before re-parenting, so the new grandparent can take the camera's old place in the
        // hierarchy.
        Transform originalParent = transform.parent; //since Unity's gyro camera is childed to the level, we got us some parentin' to do

        GameObject camParent = new GameObject("camParent");
        camParent.transform.position = this.transform.position; //putting us on the GameObject that the child camera was on
        this.transform.parent = camParent.transform;

        camGrandparent = new GameObject("camGrandParent");
        camGrandparent.transform.position = this.transform.position; //putting us on the GameObject that the child camera was on
        camParent.transform.parent = camGrandparent.transform;

        // The grandparent takes the old parent, so any movement of the level still carries the
        // camera.
        camGrandparent.transform.parent = originalParent;

        // Cached once in Start; Update reads this flag and never queries the hardware itself.
        gyroBool = SystemInfo.supportsGyroscope;
        if (gyroBool)
        { //if there's a gyroscope
            gyro = Input.gyro; //define, enable
            gyro.enabled = true;

            if (Screen.orientation == ScreenOrientation.LandscapeLeft)
            { //landscape mode fixes
                // Base rotation for the parent; the camera's own local rotation comes from the
                // gyro each frame.
                camParent.transform.eulerAngles = new Vector3(90, 90, 0);
            }
            else if (Screen.orientation == ScreenOrientation.LandscapeRight)
            {
                camParent.transform.eulerAngles = new Vector3(90, 180, 0);
            }

            if (Screen.orientation == ScreenOrientation.LandscapeLeft)
            { //other landscape mode fixes
                // Quaternion for a 90 degree turn about Z (sin and cos of 45 degrees are both
                // 0.7071); LandscapeRight uses 180 degrees. In any other orientation rotFix stays
                // the identity.
                rotFix = new Quaternion(0, 0, .7071f, .7071f);
            }
            else if (Screen.orientation == ScreenOrientation.LandscapeRight)
            {
                rotFix = new Quaternion(0, 0, 1, 0);
            }

            Screen.sleepTimeout = SleepTimeout.NeverSleep; //make sure the screen don't sleep 

        }
        else
        {
            print("NO GYRO");
        }
    }
    void Update()
    {
        if (gyroBool)
        { //enabled the gyro and rotfix and some more on start
            // Raw attitude with the landscape correction applied on the right, written as a
            // local rotation under camParent.
            this.transform.localRotation = gyro.attitude * rotFix; //use rotfix 
        }

    }
}
