using UnityEngine;

/// <summary>
/// Copies the target's full position and rotation every frame; the target must be assigned.
/// </summary>
public class FollowTargetPose : MonoBehaviour {
	public Transform target ;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = target.position;
		transform.rotation =target.rotation;
	}
}
