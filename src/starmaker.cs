/*
 * Keeps a scene topped up with stars: every frame it counts active objects tagged "Star" and,
 * while fewer than 25 exist, clones the star object at one of 26 preset marker objects picked at
 * random. The found objects are gathered again into respawns each frame, so a destroyed or
 * deactivated star is noticed on the next frame and replaced. At most one star is added per frame,
 * with identity rotation, and nothing stops two stars from landing on the same marker.
 */
using UnityEngine;
public class starmaker : MonoBehaviour {

    /// <summary>
    /// Object cloned by Instantiate; its clones must carry the "Star" tag, or the count in Update
    /// never rises and a star is added every frame.
    /// </summary>
    public GameObject star;
    /// <summary>
    /// Position1 through Position26 are only read for their transform.position as spawn points;
    /// each must be assigned, since a roll that picks an unassigned one throws when its transform
    /// is read.
    /// </summary>
    public GameObject Position1;
    public GameObject Position2;
    public GameObject Position3;
    public GameObject Position4;
    public GameObject Position5;
    public GameObject Position6;
    public GameObject Position7;
    public GameObject Position8;
    public GameObject Position9;
    public GameObject Position10;
    public GameObject Position11;
    public GameObject Position12;
    public GameObject Position13;
    public GameObject Position14;
    public GameObject Position15;
    public GameObject Position16;
    public GameObject Position17;
    /// <summary>
    /// Declared out of numeric order, which does not matter because case 20 reads this field by
    /// name.
    /// </summary>
    public GameObject Position20;
    public GameObject Position18;
    public GameObject Position19;
    public GameObject Position21;
    public GameObject Position22;
    public GameObject Position23;
    public GameObject Position24;
    public GameObject Position25;
    public GameObject Position26;
    




   
    /// <summary>
    /// Overwritten every frame with the active objects tagged "Star"; inactive objects are not
    /// returned by the search, so they do not count toward the cap.
    /// </summary>
    public GameObject[] respawns;
    /// <summary>
    /// Last roll, kept between frames but only read in the same Update that sets it; always 1 to 26
    /// after a roll.
    /// </summary>
    public int starroll;


	void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {
        //Woo we got some stuff here.
        //We automatically get the spawned object in question with this func.
        //Thus. We are able to recheck whether or not the object has been destroyed
        //And then recreate it.
        respawns = GameObject.FindGameObjectsWithTag("Star");
        // Logs the current star count once per frame.
        Debug.Log(respawns.Length);
        // Strictly less than 25: with 24 stars one more is made, reaching 25, after which spawning
        // pauses until one is removed.
        if (respawns.Length < 25)
        {
            //We roll = we roll a random number.
            starroll = Random.Range(1, 27);
            //And simply run off that number to spawn something on a pre determined location.
            switch (starroll)
            {
                
                    // Random.Range with int arguments excludes the upper bound, so Range(1, 27)
                    // yields 1 to 26 and every case from 26 down to 1 is reachable with equal
                    // odds; for example a roll of 26 clones the star at Position26.
                    case 26:
                    Instantiate(star, Position26.transform.position, Quaternion.identity);

                    break;
                
                
                    case 25:
                    Instantiate(star, Position25.transform.position, Quaternion.identity);
                    break;
                
                
                    case 24:
                    Instantiate(star, Position24.transform.position, Quaternion.identity);
                    break;
                
                
                    case 23:
                    Instantiate(star, Position23.transform.position, Quaternion.identity);
                    break;
                
                
                    case 22:
                    Instantiate(star, Position22.transform.position, Quaternion.identity);
                    break;
                
                
                    case 21:
                    Instantiate(star, Position21.transform.position, Quaternion.identity);
                    // Logs a marker string alongside this spawn, as case 16 also does.
                    Debug.Log("yes");
                    break;
                
                
                    case 20:
                    Instantiate(star, Position20.transform.position, Quaternion.identity);
                    break;
                
                
                    case 19:
                    Instantiate(star, Position19.transform.position, Quaternion.identity);
                    break;
                
                
                    case 18:
                    Instantiate(star, Position18.transform.position, Quaternion.identity);
                    break;
                
                
                    case 17:
                    Instantiate(star, Position17.transform.position, Quaternion.identity);
                    break;
                
                
                    case 16:
                    Instantiate(star, Position16.transform.position, Quaternion.identity);
                    Debug.Log("yes");
                    break;
                
                
                    case 15:
                    Instantiate(star, Position15.transform.position, Quaternion.identity);
                    break;
                
                
                    case 14:
                    Instantiate(star, Position14.transform.position, Quaternion.identity);
                    break;
                
                
                    case 13:
                    Instantiate(star, Position13.transform.position, Quaternion.identity);
                    break;
                
                
                    case 12:
                    Instantiate(star, Position12.transform.position, Quaternion.identity);
                    break;
                
                
                    case 11:
                    Instantiate(star, Position11.transform.position, Quaternion.identity);
                    break;
                
                
                    case 10:
                    Instantiate(star, Position10.transform.position, Quaternion.identity);
                    break;
                
                
                    case 9:
                    Instantiate(star, Position9.transform.position, Quaternion.identity);
                    break;
                
                
                    case 8:
                    Instantiate(star, Position8.transform.position, Quaternion.identity);
                    break;
                
                
                    case 7:
                    Instantiate(star, Position7.transform.position, Quaternion.identity);
                    break;
                
                
                    case 6:
                    Instantiate(star, Position6.transform.position, Quaternion.identity);
                    break;
                
                
                    case 5:
                    Instantiate(star, Position5.transform.position, Quaternion.identity);
                    break;
                
                
                    case 4:
                    Instantiate(star, Position4.transform.position, Quaternion.identity);
                    break;
                
                
                    case 3:
                    Instantiate(star, Position3.transform.position, Quaternion.identity);
                    break;
                
                
                    case 2:
                    Instantiate(star, Position2.transform.position, Quaternion.identity);
                    break;
                
                case 1:
                    Instantiate(star, Position1.transform.position, Quaternion.identity);
                    break;
                // Never reached, since the roll is always between 1 and 26.
                default:
                    break;
            }
          }
      }
    }
