using UnityEngine;

public class DurationSaver : MonoBehaviour 
{
	/// <summary>
	/// Static, so every instance shares one value and it survives scene loads.
	/// </summary>
	public static float duration = 10.0f ;

	void Start () 
	{
	}
	

	void Update () 
	{
	
	}
}
