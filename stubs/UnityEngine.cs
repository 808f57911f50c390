// Stand-in for the Unity engine (not rebuilt): what src/ calls, done plainly, and Scene, the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class Object {
	public virtual string name { get; set; }

	// Prefabs here carry no components.
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
		GameObject copy = new GameObject(original.name + "(Clone)");
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		return copy;
	}

	public static void Destroy(Object obj, float t){ Scene.After(t, delegate { DestroyImmediate(obj); }); }

	public static void DestroyImmediate(Object obj){ Scene.objects.Remove((GameObject)obj); }

	/// <summary>
	/// Does nothing here; in Unity the object survives scene loads.
	/// </summary>
	public static void DontDestroyOnLoad(Object target){ }
}

public class GameObject : Object {
	internal List<Component> components = new List<Component>();
	public Transform transform;
	public bool activeSelf = true;

	public GameObject(string name){
		this.name = name;
		this.transform = this.AddComponent<Transform>();
		Scene.objects.Add(this);
	}

	/// <summary>
	/// Children stay active here, unlike Unity, where an inactive parent hides its children.
	/// </summary>
	public void SetActive(bool value){ this.activeSelf = value; }
	public T GetComponent<T>() where T : Component { return (T)this.components.Find(c => c is T); }

	public T AddComponent<T>() where T : Component, new() {
		T component = new T();
		component.gameObject = this;
		this.components.Add(component);
		Scene.Send(component, "Awake");
		return component;
	}

	public void SendMessage(string methodName, object value){
		foreach(Component component in this.components){
			Scene.Send(component, methodName, value);
		}
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return this.gameObject.transform; } }
	public GUIText guiText { get { return this.GetComponent<GUIText>(); } }
	public override string name { get { return this.gameObject.name; } }
	public T GetComponent<T>() where T : Component { return this.gameObject.GetComponent<T>(); }
}

public class MonoBehaviour : Component {
	public void Invoke(string methodName, float time){ Scene.After(time, delegate { Scene.Send(this, methodName); }); }
}

public class Transform : Component, IEnumerable {
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	public Transform parent;
	private List<Transform> children { get { return Scene.objects.ConvertAll(o => o.transform).FindAll(t => t.parent == this); } }

	public Vector3 forward { get { return this.rotation * Vector3.forward; } }
	public int childCount { get { return this.children.Count; } }
	public Transform GetChild(int index){ return this.children[index]; }
	public IEnumerator GetEnumerator(){ return this.children.GetEnumerator(); }
}

public struct Vector2 {
	public float x, y;
	public static implicit operator Vector3(Vector2 v){ return new Vector3(v.x, v.y, 0); }
	public static implicit operator Vector2(Vector3 v){ return new Vector2{ x = v.x, y = v.y }; }
}

public struct Vector3 {
	public float x, y, z;
	public static readonly Vector3 zero = new Vector3(), forward = new Vector3(0, 0, 1);

	public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
	internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z){ }
	internal N.Vector3 n { get { return new N.Vector3(this.x, this.y, this.z); } }
	public Vector3 normalized { get { return this.n.Length() > 1e-5f ? new Vector3(N.Vector3.Normalize(this.n)) : zero; } }

	public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.n + b.n); }
	public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.n - b.n); }
	public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.n * d); }
	public static float Distance(Vector3 a, Vector3 b){ return N.Vector3.Distance(a.n, b.n); }
}

public struct Quaternion {
	internal N.Quaternion q;
	public static readonly Quaternion identity = new Quaternion{ q = N.Quaternion.Identity };

	public static Quaternion LookRotation(Vector3 forward){
		Vector3 d = forward.normalized;
		return new Quaternion{ q = N.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(d.x, d.z), -MathF.Asin(d.y), 0) };
	}

	public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection){
		return new Quaternion{ q = LookRotation(toDirection).q * N.Quaternion.Inverse(LookRotation(fromDirection).q) };
	}

	public static Quaternion Slerp(Quaternion a, Quaternion b, float t){
		// Only the upper bound is clamped here; Unity's Slerp also clamps t below 0.
		return new Quaternion{ q = N.Quaternion.Slerp(a.q, b.q, Math.Min(t, 1)) };
	}

	public static Vector3 operator *(Quaternion rotation, Vector3 point){ return new Vector3(N.Vector3.Transform(point.n, rotation.q)); }
}

public class Camera : Component {
	public float farClipPlane = 1000;
	public static Camera main { get { return Scene.All<Camera>().FirstOrDefault(); } }

	public Ray ScreenPointToRay(Vector3 position){
		return new Ray{ origin = this.transform.position + new Vector3(position.x, position.y, 0), direction = this.transform.forward };
	}
}

public struct Ray { public Vector3 origin, direction; }
public struct RaycastHit { public Transform transform; }
public class SphereCollider : Component { public float radius = 0.5f; }

public class Physics {
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo){
		hitInfo = new RaycastHit();
		float nearest = float.MaxValue;
		foreach(SphereCollider collider in Scene.All<SphereCollider>()){
			N.Vector3 toCenter = (collider.transform.position - origin).n;
			float along = N.Vector3.Dot(toCenter, direction.normalized.n);
			float distance = along - MathF.Sqrt(collider.radius * collider.radius - toCenter.LengthSquared() + along * along);
			if( distance >= 0 && distance < nearest){
				nearest = distance;
				hitInfo.transform = collider.transform;
			}
		}
		return hitInfo.transform != null;
	}
}

public enum TouchPhase { Began, Ended, Canceled }
public struct Touch { public Vector2 position; public int fingerId; public TouchPhase phase; }

public class Input {
	public static Touch[] touches = {};
	public static Vector3 mousePosition;
	public static bool mouseButtonDown, mouseButtonUp;
	/// <summary>
	/// The button number is ignored here; Unity reports each button separately.
	/// </summary>
	public static bool GetMouseButtonDown(int button){ return mouseButtonDown; }
	public static bool GetMouseButtonUp(int button){ return mouseButtonUp; }
}

public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, WP8Player }
public class Application { public static RuntimePlatform platform; }
public class Time { public static float deltaTime; }
public class Debug { public static void Log(object message){ Console.WriteLine(message); } }

public class SystemInfo {
	public static int graphicsMemorySize;
	public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
}

public class QualitySettings { public static float shadowDistance = 150; }
public class GUIText : Component { public string text; }
public class ExecuteInEditMode : Attribute { }
public class TextAsset : Object { public string text; }

public class PlayerPrefs {
	/// <summary>
	/// Kept in memory only, unlike Unity, which saves them between runs.
	/// </summary>
	static Dictionary<string, int> values = new Dictionary<string, int>();
	public static int GetInt(string key){ return values.GetValueOrDefault(key); }
	public static void SetInt(string key, int value){ values[key] = value; }
}

public class Resources {
	public static Object Load(string path){
		return new TextAsset{ text = System.IO.File.ReadAllText(AppContext.BaseDirectory + "Resources/" + path + ".txt") };
	}
}

public class Scene {
	public static List<GameObject> objects = new List<GameObject>();
	static List<Tuple<float, Action>> timers = new List<Tuple<float, Action>>();
	static HashSet<Component> started = new HashSet<Component>();
	static float time;

	public static void Clear(){ objects.Clear(); timers.Clear(); }

	internal static void After(float seconds, Action action){ timers.Add(Tuple.Create(time + seconds, action)); }

	internal static List<T> All<T>(){ return objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToList(); }

	// By name, public or private.
	internal static void Send(object target, string methodName, params object[] args){
		MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		method?.Invoke(target, method.GetParameters().Length == 0 ? null : args);
	}

	public static void Step(float deltaTime){
		Time.deltaTime = deltaTime;
		time += deltaTime;
		List<MonoBehaviour> behaviours = All<MonoBehaviour>();
		behaviours.FindAll(b => started.Add(b)).ForEach(b => Send(b, "Start"));
		// FixedUpdate runs once per step here, whatever the step length; Unity runs it on its own
		// fixed timestep.
		behaviours.ForEach(b => Send(b, "FixedUpdate"));
		behaviours.ForEach(b => Send(b, "Update"));
		foreach(Tuple<float, Action> timer in timers.FindAll(t => t.Item1 <= time)){
			timers.Remove(timer);
			timer.Item2();
		}
		GameObject view = Camera.main?.gameObject;
		view?.SendMessage("OnPreRender", null);
		view?.SendMessage("OnPostRender", null);
	}
}
