using UnityEngine;

/// <summary>
/// Loops an object along an NPCPath, pausing once per visit at pause points.
/// </summary>
public class NPCPathFollow : MonoBehaviour {
	
	public NPCPath npcPath;
	public float speed;
	public bool smooth;
	public float rotationSpeed;
	public int startPoint;
	public bool reverse = false;
	public float wayPointArrivedDistance;
	public Vector3 offset = Vector3.zero;


	private int wayPointIndex;
	private bool stopMove = false;
	private float timePast = 0.0f;

	void Start () {
		this.SetPath();
	}
	
	/// <summary>
	/// Reverse starts at the last waypoint; a positive startPoint overrides either start, so 0
	/// means default.
	/// </summary>
	private void SetPath(){
		if( reverse ){
			wayPointIndex = npcPath.arrayOfWayPoint.Count - 1;
		}
		if( startPoint > 0 ){
			wayPointIndex = startPoint;
		}
	}
	
	private void moveAgain(){
		stopMove = false;
	}

	void FixedUpdate () {
		if( this.timePast < 0.025f){
			this.timePast += Time.deltaTime;
		}
		this.timePast = 0.0f;
		if( wayPointIndex < 0 || wayPointIndex >= npcPath.arrayOfWayPoint.Count ){
			this.SetPath();
			return;
		}
		// alreadyStopHere makes the pause fire once; otherwise each step near the point would
		// restart it. moveAgain resumes after pauseTime seconds.
		if( ((WayPoint)npcPath.arrayOfWayPoint[wayPointIndex]).isPausePoint && 
		   !((WayPoint)npcPath.arrayOfWayPoint[wayPointIndex]).alreadyStopHere ){
			stopMove = true;
			((WayPoint)npcPath.arrayOfWayPoint[wayPointIndex]).alreadyStopHere = true;
			Invoke("moveAgain", ((WayPoint)npcPath.arrayOfWayPoint[wayPointIndex]).pauseTime);
		}
		if( !stopMove ){
			Vector3 pointVector = ((WayPoint)npcPath.arrayOfWayPoint[wayPointIndex]).transform.position + offset;
			if( this.smooth ){
				Quaternion finalRotation = Quaternion.LookRotation(pointVector - transform.position);
				this.transform.rotation = Quaternion.Slerp(transform.rotation, finalRotation, Time.deltaTime * rotationSpeed);
			}else{
				transform.rotation = Quaternion.FromToRotation(Vector3.forward, (pointVector - transform.position).normalized);
			}
			
			if( Vector3.Distance(pointVector, transform.position) <= wayPointArrivedDistance ){
				// On arrival the waypoint at index-1 (the last one at index 0) is re-armed so it
				// pauses again next lap.
				if( wayPointIndex > 0 ){
					((WayPoint)npcPath.arrayOfWayPoint[wayPointIndex -1]).alreadyStopHere = false;
				}else{
					((WayPoint)npcPath.arrayOfWayPoint[npcPath.arrayOfWayPoint.Count-1]).alreadyStopHere = false;
				}
				if( reverse ){
					wayPointIndex--;
					if( wayPointIndex < 0 ){
						wayPointIndex = npcPath.arrayOfWayPoint.Count-1;
					}
				}else{
					wayPointIndex++;
					if( wayPointIndex >= npcPath.arrayOfWayPoint.Count ){
						wayPointIndex = 0;
					}
				}
			}
			// Moves along the facing direction, so with smooth turning the path curves instead of
			// heading straight at the point.
			transform.position += (transform.forward * this.speed) * Time.deltaTime;
		}
	}
}
