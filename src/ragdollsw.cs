/*
 * At start, this fetches the Rigidbody from each of 19 assigned GameObjects. It makes every one
 * kinematic with collision detection turned off. The body parts then ignore forces and gravity and
 * stay where their transforms put them. Nothing in this class turns physics back on.
 */
using UnityEngine;

public class ragdollsw : MonoBehaviour {
	/// <summary>
	/// These are public but overwritten in Start with the Rigidbody found on the matching joints
	/// object.
	/// </summary>
	public Rigidbody joint1;
	public Rigidbody joint2;
	public Rigidbody joint3;
	public Rigidbody joint4;
	public Rigidbody joint5;
	public Rigidbody joint6;
	public Rigidbody joint7;
	public Rigidbody joint8;
	public Rigidbody joint9;
	public Rigidbody joint10;
	public Rigidbody joint11;
	public Rigidbody joint12;
	public Rigidbody joint13;
	public Rigidbody joint14;
	public Rigidbody joint15;
	public Rigidbody joint16;
	public Rigidbody joint17;
	public Rigidbody joint18;
	public Rigidbody joint19;

	/// <summary>
	/// Each of these must carry a Rigidbody. Otherwise GetComponent yields null and the isKinematic
	/// assignment in Start throws.
	/// </summary>
	public GameObject joints1;
	public GameObject joints2;
	public GameObject joints3;
	public GameObject joints4;
	public GameObject joints5;
	public GameObject joints6;
	public GameObject joints7;
	public GameObject joints8;
	public GameObject joints9;
	public GameObject joints10;
	public GameObject joints11;
	public GameObject joints12;
	public GameObject joints13;
	public GameObject joints14;
	public GameObject joints15;
	public GameObject joints16;
	public GameObject joints17;
	public GameObject joints18;
	public GameObject joints19;


	// Use this for initialization
	void Start () {

		joint1 = joints1.GetComponent<Rigidbody>();
		joint2 = joints2.GetComponent<Rigidbody>();
		joint3 = joints3.GetComponent<Rigidbody>();
		joint4 = joints4.GetComponent<Rigidbody>();
		joint5 = joints5.GetComponent<Rigidbody>();
		joint6 = joints6.GetComponent<Rigidbody>();
		joint7 = joints7.GetComponent<Rigidbody>();
		joint8 = joints8.GetComponent<Rigidbody>();
		joint9 = joints9.GetComponent<Rigidbody>();
		joint10 = joints10.GetComponent<Rigidbody>();
		joint11 = joints11.GetComponent<Rigidbody>();
		joint12 = joints12.GetComponent<Rigidbody>();
		joint13 = joints13.GetComponent<Rigidbody>();
		joint14 = joints14.GetComponent<Rigidbody>();
		joint15 = joints15.GetComponent<Rigidbody>();
		joint16 = joints16.GetComponent<Rigidbody>();
		joint17 = joints17.GetComponent<Rigidbody>();
		joint18 = joints18.GetComponent<Rigidbody>();
		joint19 = joints19.GetComponent<Rigidbody>();

		// With isKinematic set, a body is moved only through its transform, not by forces or
		// joints.
		joint1.isKinematic = true;
		joint2.isKinematic = true;
		joint3.isKinematic = true;
		joint4.isKinematic = true;
		joint5.isKinematic = true;
		joint6.isKinematic = true;
		joint7.isKinematic = true;
		joint8.isKinematic = true;
		joint9.isKinematic = true;
		joint10.isKinematic = true;
		joint11.isKinematic = true;
		joint12.isKinematic = true;
		joint13.isKinematic = true;
		joint14.isKinematic = true;
		joint15.isKinematic = true;
		joint16.isKinematic = true;
		joint17.isKinematic = true;
		joint18.isKinematic = true;
		joint19.isKinematic = true;

		// With detectCollisions off, these bodies neither collide nor raise trigger or collision
		// events.
		joint1.detectCollisions = false;
		joint2.detectCollisions = false;
		joint3.detectCollisions = false;
		joint4.detectCollisions = false;
		joint5.detectCollisions = false;
		joint6.detectCollisions = false;
		joint7.detectCollisions = false;
		joint8.detectCollisions = false;
		joint9.detectCollisions = false;
		joint10.detectCollisions = false;
		joint11.detectCollisions = false;
		joint12.detectCollisions = false;
		joint13.detectCollisions = false;
		joint14.detectCollisions = false;
		joint15.detectCollisions = false;
		joint16.detectCollisions = false;
		joint17.detectCollisions = false;
		joint18.detectCollisions = false;
		joint19.detectCollisions = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
