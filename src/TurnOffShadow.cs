using UnityEngine;

public class TurnOffShadow : MonoBehaviour {
	
	private float storedShadowDistance;
	
	void Start(){
		this.storedShadowDistance = QualitySettings.shadowDistance;
	}
	
	/// <summary>
	/// Shadows are off only while this camera renders; OnPostRender restores the Start value.
	/// </summary>
	void OnPreRender() {
		QualitySettings.shadowDistance = 0;
	}
	
	void OnPostRender() {
		QualitySettings.shadowDistance = this.storedShadowDistance;
	}
}
