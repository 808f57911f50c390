using UnityEngine;

[ExecuteInEditMode]
public class TreePlacer: MonoBehaviour {
	
	public GameObject[] listOfTrees;
	public float zOffset = 0;
	public float minimalWaypointDistance = 4;
	
	private Vector3 lastPosition;

}
