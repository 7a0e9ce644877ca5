using System.Linq;
using UnityEngine;

/// <summary>
/// Moves its object from the first point through each of them to the last along a Catmull-Rom
/// curve, facing along its way, over DurationSaver.duration seconds of game time, and stops at the
/// last point. With fewer than two points it leaves the object where it is.
/// </summary>
public class SplineInterpolator : MonoBehaviour
{
	public Vector3[] points = new Vector3[0];
	public float elapsed;

	public void SetPoints(Vector3[] newpoints)
	{
		// The same points again (the loader's second reset, or Building after a pause) carry on the ride.
		if (points.SequenceEqual(newpoints))
		{
			return;
		}
		points = newpoints;
		elapsed = 0;
	}

	void Update()
	{
		if (points.Length < 2)
		{
			return;
		}
		elapsed += Time.deltaTime;
		float along = Mathf.Min(elapsed / DurationSaver.duration, 1f) * (points.Length - 1);
		int i = Mathf.Min((int)along, points.Length - 2);
		float t = along - i;
		Vector3 p0 = points[Mathf.Max(i - 1, 0)];
		Vector3 p1 = points[i];
		Vector3 p2 = points[i + 1];
		Vector3 p3 = points[Mathf.Min(i + 2, points.Length - 1)];
		Vector3 a = 2 * p0 - 5 * p1 + 4 * p2 - p3;
		Vector3 b = 3 * p1 - p0 - 3 * p2 + p3;
		transform.position = 0.5f * (2 * p1 + (p2 - p0) * t + a * t * t + b * t * t * t);
		Vector3 way = 0.5f * ((p2 - p0) + 2 * a * t + 3 * b * t * t);
		if (way.magnitude > 0)
		{
			transform.rotation = Quaternion.LookRotation(way);
		}
	}
}
