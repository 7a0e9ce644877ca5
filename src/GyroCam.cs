using UnityEngine;

/// <summary>
/// Empty component with no Start or Update body, so attaching it has no effect.
/// </summary>
public class GyroCam : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
