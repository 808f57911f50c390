using UnityEngine;

// The start: builds one scene and runs its frames.
public class Program {

	public static GameObject camera, menu;
	public static ButtonsController buttons;
	public static NPCPathFollow npc;
	public static LODController lod;
	public static ReplaceGameObjects trees;

	public static GameObject Make(string name, float x = 0, float z = 0, Transform parent = null){
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = new Vector3(x, 0, z);
		gameObject.transform.parent = parent;
		return gameObject;
	}

	public static void Build(){
		// Build runs again before each test, so the previous scene and its pending timers are
		// cleared first.
		Scene.Clear();
		camera = Make("camera");
		camera.AddComponent<Camera>().farClipPlane = 100;
		camera.AddComponent<TurnOffShadow>();
		camera.AddComponent<GUIText>();
		camera.AddComponent<MemoryMonitor>();
		menu = Make("menu");
		menu.AddComponent<GUIText>();
		menu.AddComponent<MenuController>();
		menu.AddComponent<InAppManager>();
		menu.AddComponent<UnibillController>();
		buttons = camera.AddComponent<ButtonsController>();
		buttons.currentCamera = camera.GetComponent<Camera>();
		buttons.clickSoundPrefab = Make("click");
		// The camera sits at the origin and faces along z, so a ray from screen point x meets
		// "play" at x 0 and "quiet" at x 5, both at z 10.
		buttons.listOfButtons = new Button[]{ Make("play", 0, 10).AddComponent<Button>(), Make("quiet", 5, 10).AddComponent<Button>() };
		foreach(Button button in buttons.listOfButtons){
			button.gameObject.AddComponent<SphereCollider>();
			button.target = menu;
			button.onButtonDown = "updateTruckInfo";
		}
		buttons.listOfButtons[1].customTag = "nosound";
		GameObject path = Make("path");
		for(int i = 0; i < 4; i++){
			// Points 0 to 3 land at x,z (0,0), (10,0), (10,10) and (0,10); only point 1 pauses.
			WayPoint point = Make("" + i, i % 3 == 0 ? 0 : 10, i / 2 * 10, path.transform).AddComponent<WayPoint>();
			point.isPausePoint = i == 1;
			point.pauseTime = 1;
		}
		npc = Make("npc", -1, -1).AddComponent<NPCPathFollow>();
		// Added after the waypoints exist, because NPCPath collects its children when it wakes.
		npc.npcPath = path.AddComponent<NPCPath>();
		npc.speed = 2;
		npc.rotationSpeed = 4;
		npc.wayPointArrivedDistance = 0.5f;
		lod = Make("lod", 0, 30).AddComponent<LODController>();
		lod.listOfLODs = new GameObject[]{ Make("near"), Make("middle"), Make("far") };
		lod.listOfDistance = new float[]{ 0.1f, 0.5f, 1 };
		trees = Make("trees").AddComponent<ReplaceGameObjects>();
		trees.oldGameObjectParent = trees.transform;
		Make("oldTree", 5, 5, trees.transform);
		Make("oldTree", 8, 5, trees.transform);
		trees.nameOldGameObject = "oldTree";
		trees.prefabNewGameObject = Make("treePrefab");
		trees.newGameObjectBaseName = "tree";
		trees.destroyOldGameObject = trees.execute = true;
	}

	static void Main () {
		Build();
		for(int frame = 0; frame < 300; frame++){
			// This gives a press at frame 10 and a release at frame 11, with the mouse at the
			// origin, over "play".
			Input.mouseButtonDown = frame == 10;
			Input.mouseButtonUp = frame == 11;
			Scene.Step(0.25f);
		}
		InAppManager.initiatePurchase("com.example.trucks.truck1");
		Debug.Log(menu.GetComponent<GUIText>().text + "; " + camera.GetComponent<GUIText>().text);
	}
}
