using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Records a layout while the phone is walked about, laying pieces as it goes, and can then
/// rebuild it from the text field and start a ride.
/// </summary>
public class CoasterBuildermapper : MonoBehaviour
{
	public bool trackbuild;
	public bool building;
	public float splinetimer;
	/// <summary>
	/// Static, so Start sets it back to 0 for each new building session.
	/// </summary>
	public static float buildtimer;
	public float buildtimer1;
	public Transform tracker;
	public GameObject camera;
	public GameObject cart;
	public GameObject splineroot;
	public Transform splinepoint;
	public Vector3 lookPos;
	public Vector3 lookPos1;
	public static Vector3 lastpoint;
	public static Vector3 lastpoint1;
	public bool pointswitch;
	public static bool turnup;
	Vector3 coasterstart;
	public float traveldistance;
	public int rideswitchint;
	public Vector3 tangodata;
	public Quaternion tangoquat;
	public bool tangoswitch1 = false;
	
	public GameObject[] gameObjects ;
	public int tangocounter;
	public GameObject inputfeild;
	private Text text;
	public string coasterdata;
	public string coasterdata1;
	public GameObject rideswitchbut;
	public bool ridetesterbool;
	public bool buildertime;
	public Transform rollertrack;
	public float tracklength;
	
	void Start()
	{
		trackbuild = true;
		building = true;
		text = inputfeild.GetComponent<Text>();
		// lastpoint and buildtimer are static, so a new session starts from where it stands and from 0.
		lastpoint = transform.position;
		buildtimer = 0;
	}
	
	void Update()
	{
		if( building == true )
		{
			buildtimer += Time.deltaTime;
		}
		if( trackbuild == true )
		{
			coasterstart = transform.position;
			trackbuild = false;
		}
		traveldistance += Vector3.Distance( transform.position, lastpoint );
		lookPos = transform.position - lastpoint;
		lastpoint = transform.position;
		// One piece per unit travelled, faced along this frame's motion. For example, 1.4 units
		// travelled gives a z scale of 0.98.
		if( traveldistance > 1.0f && building == true )
		{
			
			rollertrack = Instantiate(tracker, transform.position, Quaternion.LookRotation(lookPos)) as Transform;
			rollertrack.localScale = new Vector3(1,1,traveldistance* 0.7f); 
			traveldistance = 0;
			trackbuild = true;
		}
		Debug.Log( building );
		if( building == false)
		{
			Debug.Log( building );
			Debug.Log( "instantiateing" );
			if( tangoswitch1 == false )
			{
				gameObjects = GameObject.FindGameObjectsWithTag("splineroot");
				Debug.Log("find splines");
				for(int i = 0; i < gameObjects.Length; i++)
					Destroy(gameObjects[i]);
				
				
				
				// Same text layout as the loader. The duration is at words.Length-2 because of the
				// trailing "/".
				string[] words = coasterdata1.Split("/"[0]);
				Debug.Log ("eneter");
				for(int i = 0; i < words.Length; i++)
				{
					Debug.Log ("eneter");
					tangocounter++;
					if( tangocounter == 1 && i < words.Length-2 )
					{
						getVector3(words[i]);
						if( i == 0 ) lastpoint1 = tangodata;
						lookPos1 = (tangodata - lastpoint1);
						tracklength = Vector3.Distance( tangodata, lastpoint1 );
						lastpoint1 = tangodata;
					}
					if( tangocounter == 2 && i < words.Length-2 )
					{
						
						getquat(words[i]);
						
						tangocounter = 0;
						Debug.Log( "instantiateing" );
						Instantiate(splinepoint, tangodata, Quaternion.LookRotation(lookPos1));
						rollertrack = Instantiate(tracker, tangodata, Quaternion.LookRotation(lookPos1)) as Transform;
						rollertrack.localScale = new Vector3(1,1,tracklength*0.7f); 
						
					}
					if( i == words.Length-2 )
					{	
						buildtimer = float.Parse(words[i])  ;					
						DurationSaver.duration = buildtimer;
					}
				}
				tangoswitch1 = true;
			}
		}
		splinetimer += Time.deltaTime;
		// A point and a text entry every 0.5 s. The text grows without limit, but the field below
		// shows at most 50000 characters.
		if( splinetimer > 0.5f && building == true)
		{
			Instantiate(splinepoint, transform.position, transform.rotation);
			splinetimer = 0;
			coasterdata = coasterdata + transform.position.ToString() + "/" + transform.rotation.ToString() + "/";
		}
	}
	public void ridetester()
	{
		// Appends the duration that the rebuild reads back, once. For example, 3.25 becomes "03.2500/".
		if( ridetesterbool == false )
			coasterdata = coasterdata + buildtimer.ToString( "00.0000" ) + "/";
		ridetesterbool = true;
		rideswitchbut.SetActive( true );
		// Edits in the text field change only coasterdata1. Saving always uses coasterdata.
		coasterdata1 = coasterdata;
		Time.timeScale = 0;
	}
	public void RideSwitch1()
	{
		building = false;
	}
	public void RideSwitch()
	{
		
		rideswitchint++;
		// Odd presses start the ride and swap the builder menu for the headset menu. Even presses
		// leave the scene.
		if( rideswitchint % 2 == 0 )
		{
			Application.LoadLevel("MotionTracking");
			// turnup is static, so it keeps its value after the scene change.
			turnup = true ;
		}
		else
		{
			Debug.Log( "treu" );
			building = false;
			ridetesterbool = false;
			Debug.Log( building );
			Time.timeScale = 1;
			cart.SetActive( true );
			cart.GetComponent<SplineController>().enabled = true;
			cart.GetComponent<SplineInterpolator>().enabled = true;
			SplineController.reset = true;
			camera.SetActive( false );
			buildermenu.SetActive( false );
			vrcammenu.SetActive( true );
		}

	}
	
	public Vector3 getVector3(string rString)
	{
		
		string[] temp = rString.Substring(1, rString.Length-2).Split(',');
		
		float x = float.Parse(temp[0]);
		float y = float.Parse(temp[1]);
		float z = float.Parse(temp[2]);
		tangodata = new Vector3(x, y, z);
		return tangodata;
		
	}
	public Quaternion getquat(string rString)
	{
		string[] temp = rString.Substring(1, rString.Length-2).Split(',');
		
		float x = float.Parse(temp[0]);
		float y = float.Parse(temp[1]);
		float z = float.Parse(temp[2]);
		float r = float.Parse(temp[3]);
		
		tangoquat = new Quaternion(x, y, z,r);
		return tangoquat;
		
	}
	
	void OnGUI()
	{if(ridetesterbool == false)
		{
		}
		else
		{
			coasterdata1 = GUI.TextField( new Rect(200, 200, 400.0f,400.0f), coasterdata1, 50000 );
		}
	}
	public bool vrcam;
	public GameObject vrcammenu;
	public GameObject buildermenu;
	public GameObject vrcam1;
	public GameObject vrcam2;
	/// <summary>
	/// Split-screen toggle. The left rect spans -0.5 to 0.4 and the right spans 0.5 to 1.4, so each
	/// runs off its outer edge.
	/// </summary>
	public void VRcamera()
	{
		vrcam = !vrcam;
		if( vrcam == true )
		{
			vrcam2.SetActive( true );
			vrcam2.GetComponent<Camera>().rect = new Rect( 0.5f, 0, 0.9f, 1 );
			vrcam1.GetComponent<Camera>().rect  = new Rect( -0.5f, 0,0.9f, 1 );		}
		else
		{
			vrcam2.SetActive( false );
			vrcam1.GetComponent<Camera>().rect = new Rect( 0, 0, 1, 1 );
		}

	}
		public void menure()
	{
		Application.LoadLevel("menu");
		turnup = true ;

	}
	public bool willsave;
	public  void coastersave()
	{
		if(willsave == false)
		{
			PlayerPrefs.SetInt("rollernumber", PlayerPrefs.GetInt("rollernumber")+1);
			PlayerPrefs.SetString( "RollerCoaster" + PlayerPrefs.GetInt( "rollernumber" ), coasterdata);
			PlayerPrefs.SetString( "tempcoaster", coasterdata);
			Debug.Log ("Roller Coaster"+ PlayerPrefs.GetInt("rollernumber")+"saved");
			willsave = true;
			
		}
	}
}
