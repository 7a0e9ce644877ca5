/*
 * Keeps three ride trains animating. Awake caches the Animation components of three child objects,
 * Start plays the loop on train 1 and lead-in clips on trains 2 and 3, and Update restarts the
 * loop on any train whose clips have ended.
 */
using UnityEngine;

public class RideAchterbahn : MonoBehaviour 
{
	
	private GameObject zug_01;
	private GameObject zug_02;
	private GameObject zug_03;
	
	
	private Animation zug_01_anim;
	private Animation zug_02_anim;
	private Animation zug_03_anim;

	
	
	// Use this for initialization
	private void Awake() 
	{
		
		// ************ Achterbahn
		zug_01 = transform.Find("achterbahn_zug1").gameObject;
		zug_02 = transform.Find("achterbahn_zug2").gameObject;
		zug_03 = transform.Find("achterbahn_zug3").gameObject;

		// erstelle Animationvariablen für "zug" Objekte
		zug_01_anim = zug_01.GetComponent<Animation>();
		zug_02_anim = zug_02.GetComponent<Animation>();
		zug_03_anim = zug_03.GetComponent<Animation>();
	}
	
	
	
	
	
	private void Start () 
	{
		
		zug_01_anim.Play("fahren_loop");
		zug_02_anim.Play("init1");
		zug_03_anim.Play("init2");

		
		// Sets the global time scale, so every animation and timed behaviour in the scene runs
		// twice as fast, not only this ride.
		Time.timeScale = 2f;
	}

	
	// Update is called once per frame
	private void Update() 
	{
		
		//  Animation für Zug 1
		if (!zug_01_anim.IsPlaying("fahren_loop"))
		{
			
			zug_01_anim.Play("fahren_loop");
		}
		
		// Animation für Zug 2
		if (!zug_02_anim.IsPlaying("init1") && !zug_02_anim.IsPlaying("fahren_loop"))
		{
			
			zug_02_anim.Play("fahren_loop");
		}
		
		// Animation für Zug 3
		if (!zug_03_anim.IsPlaying("init2") && !zug_03_anim.IsPlaying("fahren_loop"))
		{
			
			zug_03_anim.Play("fahren_loop");
		}
	}
}
