/*
 * Keeps three child trains of a looping ride moving. Awake finds the trains and their Animation
 * components, which Start and Update depend on. Start puts train 1 on the loop and trains 2 and 3
 * on intro clips, and Update restarts any stopped loop so trains 2 and 3 join it after their
 * intros.
 */
using UnityEngine;


public class RideLoopingBahn : MonoBehaviour
{
	private GameObject zug_01;
	private GameObject zug_02;
	private GameObject zug_03;

	private Animation zug_01_anim;
	private Animation zug_02_anim;
	private Animation zug_03_anim;



	private void Awake()
	{
		//Verweise auf die drei Züge ermitteln
		zug_01 = this.transform.Find("loopingbahn_zug1").gameObject;
		zug_02 = this.transform.Find("loopingbahn_zug2").gameObject;
		zug_03 = this.transform.Find("loopingbahn_zug3").gameObject;
	
		//Verweise auf die AnimationComponents der drei Züge holen
		zug_01_anim = zug_01.GetComponent<Animation>();
		zug_02_anim = zug_02.GetComponent<Animation>();
		zug_03_anim = zug_03.GetComponent<Animation>();
	}

	private void Start ()
	{

		zug_01_anim.Play("fahren_loop");
		zug_02_anim.Play("init1");		
		zug_03_anim.Play("init2");
		// This sets the global time scale, so everything time-based in the scene runs twice as
		// fast, not only these trains.
		Time.timeScale = 2;
	}

	private void Update ()
	{
	//Animationen laufend checken und entsprechend der Sequenz nachstarten lassen

		if(!zug_01_anim.IsPlaying("fahren_loop"))
		{
			zug_01_anim.Play("fahren_loop");	
		}

		// Train 2 is idle only when neither clip plays, which first hands it from init1 to
		// fahren_loop and then restarts each finished loop.
		if(!zug_02_anim.IsPlaying("init1") && !zug_02_anim.IsPlaying("fahren_loop"))
		{	
			zug_02_anim.Play("fahren_loop");	
		}
		if(!zug_03_anim.IsPlaying("init2") && !zug_03_anim.IsPlaying("fahren_loop"))
		{	
			zug_03_anim.Play("fahren_loop");	
		}
		

	}









}
