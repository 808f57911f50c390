using UnityEngine;

public class MemoryMonitor : MonoBehaviour{
	
	void Awake(){
		// Kept alive across scene loads.
		DontDestroyOnLoad(this.gameObject);
	}
	
	void Update () {
		// "d4" pads to four digits, e.g. 512 → "0512".
		this.guiText.text = "VRAM " + SystemInfo.graphicsMemorySize.ToString("d4") + " MB\n" +
		" SYS_MEM " + SystemInfo.systemMemorySize + " MB";
	}
}
