using UnityEngine;

namespace ZenFulcrum.Track {
/// <summary>
/// Keeps the listed carts fixed until unlockCar reaches unlockPoint, then releases them together.
/// </summary>
public class CartFreezer : MonoBehaviour {

	public TrackCart[] cartsToFreeze;

	public TrackCart unlockCar;
	public Track unlockPoint;

	void Start() {
		foreach (TrackCart c in cartsToFreeze) c.GetComponent<Rigidbody>().isKinematic = true;
	}

	// Update is called once per frame
	void Update () {
		if (unlockCar.CurrentTrack == unlockPoint) {
			foreach (TrackCart c in cartsToFreeze) c.GetComponent<Rigidbody>().isKinematic = false;
			// Released once only. Disabling stops the per-frame check.
			this.enabled = false;
		}
	}
}

}
