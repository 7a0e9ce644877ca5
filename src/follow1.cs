using UnityEngine;

/// <summary>
/// Copies only the target's rotation; position stays independent.
/// </summary>
public class follow1 : MonoBehaviour {
public Transform target; 

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	transform.rotation =target.rotation;

		}
}
