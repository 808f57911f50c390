using UnityEngine;

public class WayPoint : MonoBehaviour {

	public bool isPausePoint;
	public float pauseTime;
	public bool alreadyStopHere;
}
