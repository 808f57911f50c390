using UnityEngine;

public class Button : MonoBehaviour {

	public const int BUTTON_UP = 0;
	public const int BUTTON_DOWN = 1;

	public GameObject target;
	public string onButtonDown = "";
	public string onButtonUp = "";
	public string customTag = "";
	/// <summary>
	/// Starts as up; the tests read 0 for up and 1 for down.
	/// </summary>
	public int buttonStatus = BUTTON_UP;
	public int fingerId = int.MinValue;
}
