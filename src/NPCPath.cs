using System.Collections;
using UnityEngine;

public class NPCPath : MonoBehaviour {

	public ArrayList arrayOfWayPoint = new ArrayList();

	void Awake(){
		foreach(Transform child in this.transform){
			// Waypoints must already be children when this wakes; children added later are not
			// listed.
			this.arrayOfWayPoint.Add(child.GetComponent<WayPoint>());
		}
	}
}
