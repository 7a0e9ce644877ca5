/*
 * Hides the okgoti panel at start once "nomore1" is above zero; okjo sets that value.
 */
using UnityEngine;

public class instructionsDone : MonoBehaviour {

	public GameObject okgoti;

    // Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("nomore1") > 0) {
			okgoti.SetActive (false);
		}
	}
	
	public void okgo(){
		okgoti.SetActive (false);
	}

	public void okjo(){
		PlayerPrefs.SetInt ("nomore1", 1);
	}
}
