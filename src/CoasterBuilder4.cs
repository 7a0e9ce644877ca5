/*
 * Moves this object forward every frame at a speed set through Changed and, while building is
 * true, lays track behind it. Each time it has travelled more than 5 units, it instantiates the
 * tracker prefab facing its direction of motion. The new pieces alternate between the tags
 * "trackf" and "trackmiddle". RideSwitch1 ends building once, puts this object just above the cart
 * and hands the cart to physics. lastpoint is static, so every instance shares it.
 */
using UnityEngine;

public class CoasterBuilder4 : MonoBehaviour {

	public bool trackbuild;
	public int counter1;
	public bool building;
	public bool swit;
	public float splinetimer;
	/// <summary>
	/// Static, so the time spent building is shared by all instances and outlives any one of them.
	/// </summary>
	public static float buildtimer;

    public GameObject tracker;
    public GameObject trackerpar;
    public GameObject trackein;

	public GameObject camera;
	public GameObject cart;
	public GameObject splineroot;

    public Transform splinepoint;

    public Vector3 lookPos;
    public static Vector3 lastpoint;
    private Vector3 coasterstart;

    public float traveldistance;

	public int rideswitchint;

    public Quaternion temp;

	public GameObject gecam;
	public GameObject firsttrack;

	public GameObject but1;
	public GameObject but2;

	public float speed1;

	// Use this for initialization
	void Start () {
		trackbuild = true;
		building = true;
		traveldistance = 0f;
        lastpoint = transform.position;
    }

	public void Changed(float val){
		speed1 = val;
	}
	
	// Update is called once per frame
	void Update () {

        // The speed is speed1 times 180 units per second; for example, speed1 0.5 moves the object
        // 90 units per second.
        transform.Translate(Vector3.forward * Time.deltaTime * speed1 * 180);

		if (building) {
			buildtimer = buildtimer + Time.deltaTime;
		}

        if (trackbuild)
        {
            coasterstart = transform.position;
            trackbuild = false;
        }

        // The step must be measured before lastpoint is overwritten. That same frame's
        // displacement is then used as the facing direction of the next piece.
        traveldistance = traveldistance + (Vector3.Distance(transform.position, lastpoint));
        lookPos = transform.position - lastpoint;
        lastpoint = transform.position;

        if (traveldistance > 5f && building)
        {
            // counter1 cycles 1, 2, 0, so the two tags alternate piece by piece.
            counter1++;

            if(counter1 == 1)
            {
                Debug.Log("moved");
                trackein = Instantiate(tracker, transform.position, Quaternion.LookRotation(lookPos)) as GameObject;
                traveldistance = 0;
                trackbuild = true;

                trackein.tag = "trackf";
            }

            if (counter1 == 2)
            {
                trackein = Instantiate(tracker, transform.position, Quaternion.LookRotation(lookPos)) as GameObject;
                traveldistance = 0;
                trackbuild = true;

                trackein.tag = "trackmiddle";

                counter1 = 0;
            }
        }

		splinetimer = splinetimer + Time.deltaTime;

		// Only resets the timer each second while building.
		if (splinetimer > 1 && building) {

			splinetimer = 0;
		}
    }

	public void RideSwitch1() {

		rideswitchint++;
		// Only the first call acts; later calls just keep incrementing.
		if (rideswitchint > 1) {
			return;
		}

		building = false;
		// Places this object 0.1 above the cart, comparing local positions.
		transform.localPosition = cart.transform.localPosition + new Vector3 (0, 0.1f, 0);
		cart.GetComponent<Rigidbody>().useGravity = true;
		cart.GetComponent<Rigidbody>().isKinematic = false;
		gecam.SetActive (false);
		swit = true;

		but1.SetActive (false);
		but2.SetActive (true);
	}

	public void maper() {

		cart.transform.position = Vector3.zero;
	}

	public void newlevelSwitch() {
		
		Application.LoadLevel ("ExperimentalMeshBuilder - Copy");
	}
}
