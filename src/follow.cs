using UnityEngine;

/// <summary>
/// Copies the target's position every frame but only the raw Z part of its rotation.
/// </summary>
public class follow : MonoBehaviour {
	public Transform target;
	public Transform SecondaryTarget;
	
	
	// Use this for initialization
    void Start()
    {
        transform.rotation = Quaternion.identity;
	}
	// Update is called once per frame
	void Update () {
		
		transform.position = target.position;
		
		Quaternion rotation = transform.rotation;
		// Sets only the quaternion's Z component, not an angle, so the rotation is not normalised.
		rotation.z = target.rotation.z;
		transform.rotation = rotation;
		
	}
}
