using UnityEngine;

/// <summary>
/// Moves its object toward each waypoint in turn, facing it, and starts over after the last.
/// </summary>
public class CurrentWayPoint : MonoBehaviour
{
	public Transform[] waypoints;
	public float speed;
	private int current;

	void Update ()
	{
		if (waypoints.Length == 0)
			return;
		Vector3 target = waypoints [current].position;
		transform.LookAt (target);
		transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
		if (transform.position == target)
			current = (current + 1) % waypoints.Length;
	}
}
