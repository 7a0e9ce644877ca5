using UnityEngine;

/// <summary>
/// Sets the default clip's playback time to delay seconds, so the clip begins that far in.
/// </summary>
public class AnimationDelay : MonoBehaviour {
	// Custom declared variables
	public float delay = 30f;

	// Use this for initialization
	void Start () {
		//This is what actually adds a delay to the animation
		//Because the animation is declared as a variable
		//We must setup GetComponent call on the actual components
		//and on the actual animation to know
		//what we are even calling
		GetComponent<Animation>()[GetComponent<Animation>().clip.name].time = delay;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
