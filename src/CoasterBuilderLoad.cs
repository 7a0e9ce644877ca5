using UnityEngine;
using UnityEngine.UI;

using System;
using System.Text;

/// <summary>
/// Replays a saved layout. On its first frame it rebuilds the track from the text in coasterdata1,
/// then lets the cart ride it. The same object can also record new points while building is true.
/// </summary>
public class CoasterBuilderLoad : MonoBehaviour {


	public bool trackbuild;
	public Material sky1;
	public Material sky2;
	public Material sky3;
	public int skyswitcher;
	/// <summary>
	/// Static, so it is shared by every instance and keeps its value across scene loads. While
	/// false, nothing is recorded and Update does its one-time rebuild.
	/// </summary>
	public static bool building;
	public bool movestart;
	public Vector3 startmovecheck;
	public Vector3 newposition;
	public Vector3 oldposition;
	public float speed3;
	public Vector3 updatemovecheck;
	public Vector3 objvec;
	public Vector3 objvec2;
	public float tracklength;
	public bool coastermenu;
	public static bool RideTime = false;
	public int coastermenu2 = 0;
	public static int colorswitcher;
	public float lowestpoint;
	public float splinetimer;
	public static float buildtimer;
	public Transform tracker;
	public GameObject camera;
	public GameObject obj;
	public GameObject obj2;
	public GameObject cartmodel;
	public GameObject fpview;
	public Transform rollertrack;
	public GameObject rider;
	public Quaternion objrot;
	public Quaternion objrot2;
	public GameObject cart;
	public GameObject ground;
	public GameObject tree;
	public GameObject tree1;
	public GameObject Coasterbuilder1;
	public GameObject paused1;
	public GameObject splineroot;
	public GameObject splidervalue;
	public GameObject LINEVAALUE;
	public Transform splinepoint;
	public Vector3 lookPos;
	public static Vector3 lastpoint;
	public Vector3 lookPos1;
	/// <summary>
	/// Static, so each rebuild sets it to its own first point, and the first piece has no length.
	/// </summary>
	public static Vector3 lastpoint1;
	Vector3 coasterstart;
	public float traveldistance;
	public int rideswitchint;
	public int treegenint;
	public int treegenran;
	public int objchooser;
	public float speed1;
	public GameObject optioned;
	public bool optioner;
	public int starpoints;
	public string coasterdata = "";
	public string coasterdata1 = "";
	public GameObject inputfeild;

	public bool ridetesterbool;
	public Quaternion tangoquat;
	public Vector3 tangodata;
	public bool tangoswitch1 = false;

	public GameObject[] gameObjects ;
	public int tangocounter;

	public GameObject cartcam;


	public  bool willsave;
	/// <summary>
	/// The layout comes from the "tempcoaster" pref. The pause/unpause pair runs in one frame, so
	/// the net result is a running ride with building off and the builder menu hidden.
	/// </summary>
	void Start()
	{
		startmovecheck = transform.position;
		paused1.SetActive( false );
		buildtimer = 0.0f;
		coasterdata1 = PlayerPrefs.GetString( "tempcoaster" );
		Debug.Log( PlayerPrefs.GetString( "tempcoaster" ) );
		paused1.SetActive( true );
		ridetesterbool = true;
		Time.timeScale = 0;
		RideTime = true;
		cart.GetComponent<SplineController>().enabled = true;
		cart.GetComponent<SplineInterpolator>().enabled = true;
		SplineController.reset = true;
		// Starts the frame count that raises SplineController.reset a second time, after the
		// rebuilt track exists.
		count = true;

		cart.GetComponent<AudioSource>().Play();
		SplineController.reset = true;
		building = false;
		Time.timeScale = 1;
		Coasterbuilder1.SetActive( false );
		RideTime = false;
	}
	public bool count = false;
	public int counter;
	public void Changed(float val)
	{
		speed1 = val;
	}

	void Update()
	{
		if(count == true)
		{
			counter++;
		}
		// Fires once, 51 counted frames after Start, because count is then cleared.
		if(counter >50)
		{
			count = false;
			SplineController.reset = true;
			counter = 0;
		}

		// speed3 is the distance moved in one frame. For example, 2 units per frame gives volume
		// 0.5, and Unity clamps anything above 1.
		GetComponent<AudioSource>().volume = (speed3/4);
		if(building == false)
		{
			speed1 = 0;
			splidervalue.SetActive( false );
			fpview.SetActive( true );
			cartmodel.SetActive( false );

			// tangoswitch1 limits this to one pass. Old pieces are removed first so a rebuild
			// never stacks on a previous track.
			if( tangoswitch1 == false )
			{
				gameObjects = GameObject.FindGameObjectsWithTag("Coaster");
				Debug.Log("find traclsd");
				for(int i = 0; i < gameObjects.Length; i++)
					Destroy(gameObjects[i]);
				gameObjects = GameObject.FindGameObjectsWithTag("rootpoint");
				Debug.Log("find splines");
				for(int i = 0; i < gameObjects.Length; i++)
					Destroy(gameObjects[i]);
				
			
				// The text is "(x, y, z)/(x, y, z, w)/" repeated, then the duration and a final
				// "/". The split therefore ends with an empty entry, and words.Length-2 is the
				// duration.
				string[] words = coasterdata1.Split("/"[0]);
				Debug.Log ("eneter");
				for(int i = 0; i < words.Length; i++)
				{
					Debug.Log ("eneter");
					tangocounter++;
					// tangocounter alternates 1 = position, 2 = rotation. It is not reset before
					// the loop, which holds only because the loop runs once.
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

						// Only tangoquat is set here. The pieces below face along the segment from
						// the previous point instead.
						getquat(words[i]);

						tangocounter = 0;
						Debug.Log( "instantiateing" );
						Instantiate(splinepoint, tangodata, Quaternion.LookRotation(lookPos1));
						rollertrack = Instantiate(tracker, tangodata, Quaternion.LookRotation(lookPos1)) as Transform;
						// The length is stretched by 1.2 so neighbouring pieces overlap. For
						// example, a 0.5 gap gives a z scale of 0.6.
						rollertrack.localScale = new Vector3(1,1,tracklength * 1.2f); 

					}
					if( i == words.Length-2 )
					{	
					// Any non-number at this position throws, and the rest of the rebuild is
					// skipped.
					buildtimer = float.Parse(words[i]) ;					
					DurationSaver.duration = buildtimer;
					}
				}
				// Colours are reapplied before the ground is placed, and both need the new
				// "Coaster" pieces to exist.
				Colorfy1();
				Coasterfy();
				ridetesterbool = false;
				cartcam.SetActive(true);
				tangoswitch1 = true;
			}
		}

		// Set by RideSwitch. Pausing is done here, one frame later, rather than in the button
		// handler.
		if( RideTime == true )
		{
			Time.timeScale = 0;
			this.Coasterbuilder1.SetActive( true );
			RideTime = false;
		}
		// newposition is still last frame's pre-move value and oldposition was set in LateUpdate.
		// So speed3 is last frame's movement, one frame behind.
		speed3 = (newposition - oldposition).magnitude;
		newposition = transform.position;
		if( movestart == false )
		{
			updatemovecheck = transform.position;
			if(startmovecheck != updatemovecheck)
			{
				movestart = true;
			}
		}
		// speed1 comes from the slider via Changed. For example, 0.5 gives 90 units per second. It
		// is forced to 0 while not building.
		transform.Translate( Vector3.forward * Time.deltaTime * speed1 * 180 );

		// checks for the amount of time building has been true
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
		lastpoint = transform.position;
		if( traveldistance > 0.2f && building == true )
		{

			traveldistance = 0;
			trackbuild = true;
		}

		splinetimer += Time.deltaTime;
		// Samples every 0.05 s, and only once the object has actually moved from its start
		// position.
		if( splinetimer > 0.05f && building == true && movestart == true)
		{
			objchooser++;
			// Even ticks only remember a point. Odd ticks lay a piece midway between that point
			// and the current one.
			if( objchooser % 2 == 0 && objchooser > 1)
			{

				Instantiate(splinepoint, transform.position, transform.rotation);
				objvec = transform.position;
				coasterdata = coasterdata + transform.position.ToString() + "/" + transform.rotation.ToString() + "/";

			}
			else
			{
				


				Instantiate(splinepoint, transform.position, transform.rotation);
				coasterdata = coasterdata + transform.position.ToString() + "/" + transform.rotation.ToString() + "/";
				objvec2 = transform.position;
				lookPos = (objvec2 - objvec);
				tracklength = Vector3.Distance( objvec, objvec2);
			
				if( speed3 > 0 )
				{
					rollertrack = Instantiate(tracker, (objvec2+ objvec)/2, Quaternion.LookRotation(lookPos)) as Transform;
					rollertrack.localScale += new Vector3(1,1,tracklength*1.2f); 
				}

			}
			splinetimer = 0;
		}
	}




	/// <summary>
	/// Odd presses pause and show the layout text. Even presses reload the scene.
	/// </summary>
	public void RideSwitch()
	{
		rideswitchint++;
		if( rideswitchint % 2 == 0 )
		{
			Application.LoadLevel( "coasterfy3" );
		}
		else
		{
			paused1.SetActive( true );
			ridetesterbool = true;
			Time.timeScale = 0;
			RideTime = true;
		}
	}

	/// <summary>
	/// lowestpoint is only ever lowered, never reset, so the ground sits 5 below the lowest piece
	/// or below the field's starting value, whichever is lower.
	/// </summary>
	public void Coasterfy()
	{
		GameObject[] rollercoastermesh = GameObject.FindGameObjectsWithTag( "Coaster" );
		for(int i = 0; i < rollercoastermesh.Length; i++)
		{
			if( rollercoastermesh[i].transform.position.y < lowestpoint)
			{
				lowestpoint = rollercoastermesh[i].transform.position.y;
			}
		}
		Instantiate(ground, new Vector3(0, lowestpoint-5, 0), Quaternion.identity);
	}

	void OnGUI()
	{if(ridetesterbool == false)
		{
		}
		else
		{
			coasterdata1 = GUI.TextField( new Rect(0,100.0f,200.0f,200.0f), coasterdata1, 50000 );
		}
	}
	public void menu()
	{
		Application.LoadLevel("menu");
	}



	public void Building() 
	{
		cart.GetComponent<SplineController>().enabled = true;
		cart.GetComponent<SplineInterpolator>().enabled = true;
		SplineController.reset = true;
		
		cart.GetComponent<AudioSource>().Play();
		building = false;
		Time.timeScale = 1;
		Coasterbuilder1.SetActive( false );
		RideTime = false;
	}

	/// <summary>
	/// Advances the colour: 1 red, 2 blue, 3 black, 4 green, 5 yellow, then wraps to 0 so the next
	/// press is red.
	/// </summary>
	public void Colorfy()
	{
		GameObject[] rollercoastermesh = GameObject.FindGameObjectsWithTag( "Coaster" );
		colorswitcher++;
		if(colorswitcher == 1)
		{
			for(int i = 0; i < rollercoastermesh.Length; i++)
			{
				rollercoastermesh[i].GetComponent<Renderer>().material.color = Color.red;
			}
		}
		
		if(colorswitcher == 2)
		{
			for(int i = 0; i < rollercoastermesh.Length; i++)
			{
				rollercoastermesh[i].GetComponent<Renderer>().material.color = Color.blue;
			}
		}
		if(colorswitcher == 4)
		{
			for(int i = 0; i < rollercoastermesh.Length; i++)
			{
				rollercoastermesh[i].GetComponent<Renderer>().material.color = Color.green;
			}
		}
		if(colorswitcher == 3)
		{
			for(int i = 0; i < rollercoastermesh.Length; i++)
			{
				rollercoastermesh[i].GetComponent<Renderer>().material.color = Color.black;
			}
		}
		if(colorswitcher == 5)
		{
			for(int i = 0; i < rollercoastermesh.Length; i++)
			{
				rollercoastermesh[i].GetComponent<Renderer>().material.color = Color.yellow;
			}
			colorswitcher = 0;
		}
		
	}

	/// <summary>
	/// Cycles sky1, sky2, sky3. After sky3 it wraps to 0 so the next call gives sky1.
	/// </summary>
	public void skyfy()
	{
		skyswitcher ++;
		
		if( skyswitcher  == 1 )
		{
			RenderSettings.skybox = sky1;
		}
		if( skyswitcher  == 2 )
		{
			RenderSettings.skybox = sky2;
		}
		if( skyswitcher  == 3 )
		{
			RenderSettings.skybox = sky3;
			skyswitcher = 0;
		}
	}
	/// <summary>
	/// Reapplies the current colour without advancing it. With colorswitcher 0 the pieces keep
	/// their material colour.
	/// </summary>
	public void Colorfy1()
	{
		GameObject[] rollercoastermesh = GameObject.FindGameObjectsWithTag( "Coaster" );
		
		if(colorswitcher == 1)
		{
			for(int i = 0; i < rollercoastermesh.Length; i++)
			{
				rollercoastermesh[i].GetComponent<Renderer>().material.color = Color.red;
			}
		}
		
		if(colorswitcher == 2)
		{
			for(int i = 0; i < rollercoastermesh.Length; i++)
			{
				rollercoastermesh[i].GetComponent<Renderer>().material.color = Color.blue;
			}
		}
		if(colorswitcher == 4)
		{
			for(int i = 0; i < rollercoastermesh.Length; i++)
			{
				rollercoastermesh[i].GetComponent<Renderer>().material.color = Color.green;
			}
		}
		if(colorswitcher == 3)
		{
			for(int i = 0; i < rollercoastermesh.Length; i++)
			{
				rollercoastermesh[i].GetComponent<Renderer>().material.color = Color.black;
			}
		}
		if(colorswitcher == 5)
		{
			for(int i = 0; i < rollercoastermesh.Length; i++)
			{
				rollercoastermesh[i].GetComponent<Renderer>().material.color = Color.yellow;
			}
			colorswitcher = 0;
		}
		
	}
	
	
	public void Redy()
	{
		colorswitcher = 1;
		GameObject[] rollercoastermesh = GameObject.FindGameObjectsWithTag( "Coaster" );
		for(int i = 0; i < rollercoastermesh.Length; i++)
		{
			rollercoastermesh[i].GetComponent<Renderer>().material.color = Color.red;
		}
	}
	
	public void Blue()
	{
		colorswitcher = 2;
		GameObject[] rollercoastermesh = GameObject.FindGameObjectsWithTag( "Coaster" );
		for(int i = 0; i < rollercoastermesh.Length; i++)
		{
			rollercoastermesh[i].GetComponent<Renderer>().material.color = Color.blue;
		}
	}
	public void Black()
	{
		colorswitcher = 3;
		GameObject[] rollercoastermesh = GameObject.FindGameObjectsWithTag( "Coaster" );
		for(int i = 0; i < rollercoastermesh.Length; i++)
		{
			rollercoastermesh[i].GetComponent<Renderer>().material.color = Color.black;
		}
	}
	public void Green()
	{
		colorswitcher = 4;
		GameObject[] rollercoastermesh = GameObject.FindGameObjectsWithTag( "Coaster" );
		for(int i = 0; i < rollercoastermesh.Length; i++)
		{
			rollercoastermesh[i].GetComponent<Renderer>().material.color = Color.green;
		}
	}
	/// <summary>
	/// 0 rather than 5, matching the wrap in Colorfy, so the next Colorfy press gives red.
	/// </summary>
	public void Yellow()
	{
		colorswitcher = 0;
		GameObject[] rollercoastermesh = GameObject.FindGameObjectsWithTag( "Coaster" );
		for(int i = 0; i < rollercoastermesh.Length; i++)
		{
			rollercoastermesh[i].GetComponent<Renderer>().material.color = Color.yellow;
		}
	}

	/// <summary>
	/// Only odd calls plant trees. Even calls do nothing.
	/// </summary>
	public void treegen()
	{
		treegenint++;
		if( treegenint % 2 == 0 )
		{
		}
		else
		{
			GameObject[] tracks = GameObject.FindGameObjectsWithTag("Coaster");
			for(int i = 0; i < tracks.Length; i++)
			{
				// Range's upper bound is exclusive, giving 0..199. Each piece has a 1 in 200
				// chance of each tree type.
				treegenran = UnityEngine.Random.Range( 0, 200);
				if( treegenran == 1)
				{
					Instantiate(tree, tracks[i].transform.position, tracks[i].transform.rotation);
				}
				if( treegenran == 2)
				{
					Instantiate(tree1, tracks[i].transform.position, tracks[i].transform.rotation);
				}
			}
		}
	}


	/// <summary>
	/// Drops the surrounding parentheses and splits on commas. float.Parse accepts the leading
	/// spaces left after ", ".
	/// </summary>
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
	public Vector3 getVector3(string rString)
	{
		
		string[] temp = rString.Substring(1, rString.Length-2).Split(',');
		
		float x = float.Parse(temp[0]);
		float y = float.Parse(temp[1]);
		float z = float.Parse(temp[2]);
		tangodata = new Vector3(x, y, z);
		return tangodata;
		
	}



	/// <summary>
	/// Runs after the move in Update, so it records the post-move position for next frame's speed3.
	/// </summary>
	void LateUpdate()
	{
		oldposition = transform.position;
	}


	public void Opter()
	{
		optioner = !optioner;
		if( optioner == false)
		{
			optioned.SetActive( false );
		}
		else
		{
			optioned.SetActive( true );
		}
	}
	/// <summary>
	/// Bumps "rollernumber" and stores the replayed layout under the new number. With no saves yet,
	/// GetInt returns 0, so the key is "RollerCoaster1". willsave allows only one save per instance.
	/// </summary>
	public void coastersave()
	{
	
		if(willsave == false)
		{
			PlayerPrefs.SetInt("rollernumber", PlayerPrefs.GetInt("rollernumber")+1);
			PlayerPrefs.SetString( "RollerCoaster" + PlayerPrefs.GetInt( "rollernumber" ), coasterdata1);
			Debug.Log ("Roller Coaster"+ PlayerPrefs.GetInt("rollernumber")+"saved");
			willsave = true;
			
		}
	}
}
