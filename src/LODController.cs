using UnityEngine;

public class LODController : MonoBehaviour {
	
	public GameObject[] listOfLODs = null;
	public float[] listOfDistance = null;
	private float lapso = 0.0f;
	
	void Start () {
	
	}
	
	/// <summary>
	/// Levels are re-chosen about once a second, not every fixed step.
	/// </summary>
	void FixedUpdate () {
		if( this.lapso < 1.0f){
			this.lapso += Time.deltaTime;
		}else{
			this.lapso = 0.0f;
			// Needs three distances and three LOD objects.
			if( Camera.main != null && this.listOfDistance != null && this.listOfDistance.Length > 2){
				float distance = Vector3.Distance(Camera.main.transform.position, this.transform.position);
				Debug.Log("Distance: " + distance);
				// Distances are fractions of the far clip plane in ascending order; far 1000 and
				// 0.2 show level 0 within 200 units. Past the last one, all levels are hidden.
				if( distance <= Camera.main.farClipPlane * this.listOfDistance[0] ){
					this.listOfLODs[0].SetActive(true);
					this.listOfLODs[1].SetActive(false);
					this.listOfLODs[2].SetActive(false);
				}else if( distance <= Camera.main.farClipPlane * this.listOfDistance[1] ){
					this.listOfLODs[0].SetActive(false);
					this.listOfLODs[1].SetActive(true);
					this.listOfLODs[2].SetActive(false);
				}else if( distance <= Camera.main.farClipPlane * this.listOfDistance[2] ){
					this.listOfLODs[0].SetActive(false);
					this.listOfLODs[1].SetActive(false);
					this.listOfLODs[2].SetActive(true);
				}else{
					this.listOfLODs[0].SetActive(false);
					this.listOfLODs[1].SetActive(false);
					this.listOfLODs[2].SetActive(false);
				}
			}
		}
	}
}
