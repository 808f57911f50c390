using UnityEngine;

/// <summary>
/// Routes screen touches and left mouse clicks to the Button hit by a raycast. A button whose
/// fingerId is int.MinValue is free; any other value is the finger holding it.
/// </summary>
public class ButtonsController : MonoBehaviour {

	public Camera currentCamera;
	public Button[] listOfButtons = null;
	public GameObject clickSoundPrefab;

	private Ray ray;
	private RaycastHit raycastHit;

	void Start () {
	
	}

	private void playClickSound(){
		if( clickSoundPrefab != null){
			Destroy(Instantiate(clickSoundPrefab, Vector3.zero, Quaternion.identity), 1.0f);
		}
	}

	public bool processTouch(Vector2 point, int fingerId){
		this.ray = this.currentCamera.ScreenPointToRay(point);
		if( Physics.Raycast(this.ray.origin, this.ray.direction, out this.raycastHit)){
			foreach(Button btnCurrent in this.listOfButtons){
				// Only a free button takes a touch, so a second finger on a held button is ignored
				// and the first finger keeps it.
				if( btnCurrent.fingerId == int.MinValue && 
				   btnCurrent.transform == this.raycastHit.transform){
					btnCurrent.fingerId = fingerId;
					if( btnCurrent.customTag != "nosound"){
						this.playClickSound();
					}
					btnCurrent.buttonStatus = Button.BUTTON_DOWN;
					if( btnCurrent.onButtonDown.Trim().Length > 0){
						btnCurrent.target.SendMessage(btnCurrent.onButtonDown, btnCurrent);
					}
					return true;
				}
			}
		}
		return false;
	}

	public bool processTouchEnd(Vector2 point, int fingerId){
		foreach(Button btnCurrent in this.listOfButtons){
			// Release matches by finger id, not position, so lifting off the button still releases
			// the one that finger pressed.
			if( btnCurrent.fingerId != int.MinValue  && btnCurrent.fingerId == fingerId){
				if( btnCurrent.customTag != "nosound"){
					this.playClickSound();
				}
				// State is reset before the handler runs, so the receiver sees the button as up
				// and free.
				btnCurrent.fingerId = int.MinValue;
				btnCurrent.buttonStatus = Button.BUTTON_UP;
				if( btnCurrent.onButtonUp.Trim().Length > 0){
					btnCurrent.target.SendMessage(btnCurrent.onButtonUp, btnCurrent);
				}
				return true;
			}
		}
		return false;
	}
	
	private void touchMonitorMobile(){
		foreach(Touch touchCurrent in Input.touches){
			if( touchCurrent.phase == TouchPhase.Began){
				this.processTouch(touchCurrent.position, touchCurrent.fingerId);
			}else if( touchCurrent.phase == TouchPhase.Ended || touchCurrent.phase == TouchPhase.Canceled){
				this.processTouchEnd(touchCurrent.position, touchCurrent.fingerId);
			}
		}
	}

	private void touchMonitorDefault(){
		if( Input.GetMouseButtonDown(0)){
			// -100 is the mouse's finger id and must differ from int.MinValue, which marks a free
			// button.
			this.processTouch(Input.mousePosition, -100);
		}else if( Input.GetMouseButtonUp(0)){
			this.processTouchEnd(Input.mousePosition, -100);
		}
	}

	void Update () {
		if( Application.platform == RuntimePlatform.Android ||
		   Application.platform == RuntimePlatform.IPhonePlayer ||
		   Application.platform == RuntimePlatform.WP8Player){
			this.touchMonitorMobile();
		}else{
			this.touchMonitorDefault();
		}
	}
}
