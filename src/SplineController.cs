using UnityEngine;

/// <summary>
/// When reset is raised, gathers the spline points that the builder laid (the active objects tagged
/// splinetag, in the order they were made) and hands their positions to the SplineInterpolator
/// beside it.
/// </summary>
public class SplineController : MonoBehaviour
{
	public static bool reset;
	public string splinetag = "splineroot";

	// LateUpdate, so the points that a builder's Update has just rebuilt are the ones taken.
	void LateUpdate()
	{
		if (reset == false)
		{
			return;
		}
		reset = false;
		GameObject[] roots = GameObject.FindGameObjectsWithTag(splinetag);
		Vector3[] points = new Vector3[roots.Length];
		for (int i = 0; i < roots.Length; i++)
			points[i] = roots[i].transform.position;
		GetComponent<SplineInterpolator>().SetPoints(points);
	}
}
