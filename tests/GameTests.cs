using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameTests {

	/// <summary>
	/// xUnit makes a new instance for each test, so each test starts from a freshly built scene;
	/// PlayerPrefs and Input keep their values.
	/// </summary>
	public GameTests(){
		Program.Build();
	}

	[Fact]
	public void LODShowsOneLevelForEachDistanceBand(){
		for(int band = 0; band < 4; band++){
			// These are distances of 5, 45, 85 and 125 from the camera at the origin; the last is
			// past the far clip of 100, and no level is expected to show.
			Program.lod.transform.position = new Vector3(0, 0, band * 40 + 5);
			Scene.Step(1);
			Scene.Step(1);
			for(int level = 0; level < 3; level++){
				Assert.Equal(level == band, Program.lod.listOfLODs[level].activeSelf);
			}
		}
	}

	[Fact]
	public void MemoryMonitorShowsTheMemory(){
		Scene.Step(1);
		// graphicsMemorySize is never set, so it reads 0 and VRAM shows as 0000.
		Assert.Equal("VRAM 0000 MB\n SYS_MEM " + SystemInfo.systemMemorySize + " MB", Program.camera.GetComponent<GUIText>().text);
	}

	[Fact]
	public void ShadowsAreOffWhileTheCameraRenders(){
		Scene.Step(1);
		Program.camera.SendMessage("OnPreRender", null);
		Assert.Equal(0, QualitySettings.shadowDistance);
		Program.camera.SendMessage("OnPostRender", null);
		Assert.Equal(150, QualitySettings.shadowDistance);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ReplaceSwapsChildrenForPrefabCopies(bool destroyOld){
		Transform trees = Program.trees.transform;
		GameObject old = trees.GetChild(0).gameObject;
		Program.trees.destroyOldGameObject = destroyOld;
		Scene.Step(1);
		string names = "";
		foreach(Transform tree in trees){
			names += tree.name + " ";
		}
		Assert.Equal("tree_0 tree_1 ", names);
		// A kept tree must stay in the scene but inactive; a destroyed one must be gone after the
		// step.
		Assert.Equal(!destroyOld, Scene.objects.Contains(old) && !old.activeSelf);
	}

	static string Frame(float x, bool down, int fingerId, TouchPhase phase, int lifted = 0){
		Input.mousePosition = new Vector3(x, 0, 0);
		Input.mouseButtonDown = down;
		Input.mouseButtonUp = !down;
		Input.touches = new Touch[]{ new Touch{ fingerId = fingerId, phase = phase, position = Input.mousePosition }, new Touch{ fingerId = lifted, phase = TouchPhase.Canceled } };
		Scene.Step(0.1f);
		return Program.buttons.listOfButtons[0].buttonStatus + " ";
	}

	[Fact]
	public void ButtonsFollowTheMouseAndEachFinger(){
		// The mouse at x 30 misses every button; at x 0 it presses "play" and then releases it,
		// giving 0, 1, 0.
		string statuses = Frame(30, true, 0, 0) + Frame(0, true, 0, 0) + Frame(0, false, 0, 0);
		Assert.StartsWith("com.example.trucks.truck1", Program.menu.GetComponent<GUIText>().text);
		Application.platform = RuntimePlatform.Android;
		// Finger 1 presses "play"; when finger 1 is cancelled while finger 2 begins over "quiet",
		// "play" is released.
		statuses += Frame(0, false, 1, TouchPhase.Began) + Frame(5, false, 2, TouchPhase.Began, 1) + Frame(5, false, 2, TouchPhase.Ended);
		Application.platform = RuntimePlatform.LinuxPlayer;
		Assert.Equal("0 1 0 1 0 0 ", statuses);
		Assert.Equal(4, Scene.objects.FindAll(o => o.name == "click(Clone)").Count);
	}

	// Each waypoint the NPC comes to, and "." for each frame it stands still.
	[Theory]
	[InlineData(true, false, "0.....1230.....1")]
	[InlineData(false, true, "32.....1032.....1")]
	public void NPCWalksItsPath(bool smooth, bool reverse, string expected){
		NPCPathFollow npc = Program.npc;
		npc.smooth = smooth;
		npc.reverse = reverse;
		string visits = "";
		for(int frame = 0; frame < 200; frame++){
			Vector3 before = npc.transform.position;
			Scene.Step(0.25f);
			visits += Vector3.Distance(before, npc.transform.position) < 0.01f ? "." : "";
			foreach(Transform point in npc.npcPath.transform){
				if( Vector3.Distance(npc.transform.position, point.position) <= 0.5f && !visits.Replace(".", "").EndsWith(point.name)){
					visits += point.name;
				}
			}
		}
		Assert.StartsWith(expected, visits);
	}

	[Fact]
	public void PurchasesUnlockOnlyWhenPaid(){
		string truck = "com.example.trucks.truck";
		GUIText label = Program.menu.GetComponent<GUIText>();
		List<string> unpaid = new List<string>();
		Unibiller.onPurchaseFailed += unpaid.Add;
		InAppManager.ShowSale();
		InAppManager.ShowSale();
		InAppManager.initiatePurchase(truck + 1);
		Unibiller.answerPaid = true;
		InAppManager.finishedBlackBerry("com_example_trucks_truck2");
		Assert.Equal(truck + "1 locked", label.text);
		Assert.True(StoreController.OwnTruck(truck + 2) && !StoreController.OwnTruck(truck + 3));
		InAppManager.initiatePurchase(unpaid[0]);
		InAppManager.initiatePurchase(unpaid[1]);
		Unibiller.answerPaid = false;
		Assert.Equal(truck + "1 owned", label.text);
		for(int call = 2; call < 6; call++){
			InAppManager.ShowSale();
		}
		Assert.Equal(new string[]{ "com.example.trucks.all", "com.example.noads", truck + 1 }, unpaid);
	}
}
