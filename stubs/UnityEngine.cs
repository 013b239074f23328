// Stand-in for the Unity engine, the host of the scripts in src/: only the members that the scripts,
// the example and the tests call, and Host, which runs the frames as the engine would. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
	public string name;

	/// <summary>
	/// Without a delay this removes the object at once, where Unity waits until the end of the
	/// frame.
	/// </summary>
	public static void Destroy(Object obj, float t = 0) {
		if (t > 0) Host.destroys.Add((obj, Host.now + t));
		else Host.DestroyNow(obj);
	}

	/// <summary>
	/// Components are copied shallowly, so a copy shares reference fields with its original;
	/// children are not copied and the rotation is ignored. Unity clones the child objects too and
	/// applies the rotation.
	/// </summary>
	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
		var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
		copy.components = original.components.Select(component => (Component)component.MemberwiseClone()).ToList();
		foreach (var component in copy.components) component.gameObject = copy;
		copy.transform = copy.GetComponent<Transform>();
		copy.transform.position = position;
		return copy;
	}

	public static T FindObjectOfType<T>() where T : Object => Host.objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();

	public static void DontDestroyOnLoad(GameObject target) => target.dontDestroyOnLoad = true;
}

public class GameObject : Object {
	public string tag = "Untagged";
	public int layer;
	public Transform transform;
	internal List<Component> components = new();
	internal bool dontDestroyOnLoad;

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Host.objects.Add(this);
	}

	public static GameObject Find(string name) => Host.objects.Find(o => o.name == name);

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public T AddComponent<T>() where T : Component, new() {
		var component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	public void SendMessage(string methodName, object value = null) {
		var receivers = components.OfType<MonoBehaviour>().Where(script => script.Method(methodName) != null).ToList();
		foreach (var script in receivers) script.Call(methodName, value);
		if (receivers.Count == 0) Debug.Log("SendMessage " + methodName + " has no receiver!");
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;

	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component {
	internal MethodInfo Method(string name) => GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

	internal object Call(string name, object value = null) {
		var method = Method(name);
		return method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
	}

	public void StartCoroutine(IEnumerator routine) => Host.Resume(this, routine);

	public void StartCoroutine(string methodName, object value) => StartCoroutine((IEnumerator)Call(methodName, value));
}

public class Transform : Component {
	public Vector3 position;
	public Vector3 localScale = new Vector3(1, 1, 1);
	public Vector3 eulerAngles;
	public Transform parent;
	public Transform root => parent == null ? this : parent.root;

	/// <summary>
	/// % keeps the sign, so negative sums stay negative here, where Unity reports eulerAngles
	/// within 0 to 360.
	/// </summary>
	public void Rotate(float xAngle, float yAngle, float zAngle) {
		eulerAngles = new Vector3((eulerAngles.x + xAngle) % 360, (eulerAngles.y + yAngle) % 360, (eulerAngles.z + zAngle) % 360);
	}
}

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z) {
		this.x = x; this.y = y; this.z = z;
	}

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

	/// <summary>
	/// A zero vector gives NaN here, where Unity's Normalize returns zero.
	/// </summary>
	public static Vector3 Normalize(Vector3 value) => value * (1 / MathF.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z));

	public override string ToString() => string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
}

public struct Quaternion {
	public static Quaternion identity;
}

public static class Time {
	public static float deltaTime;
	public static float timeScale = 1;
}

public static class Debug {
	public static void Log(object message) => Console.WriteLine(message);
}

public class WaitForSeconds {
	public float seconds;

	public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Sprite : Object { }
public class AudioClip : Object { }
public class Collider : Component { }
public class TrailRenderer : Component { }
public class Collision { public GameObject gameObject; }
public class Rigidbody : Component { public Vector3 velocity; }
public class SpriteRenderer : Component { public Sprite sprite; }

public class Animator : Component {
	public string state;

	/// <summary>
	/// Sets the state at once and ignores the duration, where Unity blends over it.
	/// </summary>
	public void CrossFade(string stateName, float transitionDuration) => state = stateName;

	public void Play(string stateName) => state = stateName;
}

// Sound is a device: the stand-in reports the clip played.
public class AudioSource : Component {
	public AudioClip clip;

	public void Play() => PlayOneShot(clip);

	public void PlayOneShot(AudioClip clip) => Debug.Log(gameObject.name + " plays " + clip.name);

	public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("plays " + clip.name + " at " + position);
}

public static class AudioListener {
	public static float volume = 1;
}

public static class PlayerPrefs {
	static Dictionary<string, int> values = new();

	/// <summary>
	/// Values live only in memory for this run, where Unity keeps them between runs.
	/// </summary>
	public static int GetInt(string key) => values.GetValueOrDefault(key);

	public static void SetInt(string key, int value) => values[key] = value;
}

// The host's own part: on each frame Start once, Update, then the coroutines and timed Destroys that are due.
public static class Host {
	internal static List<GameObject> objects = new();
	internal static List<(Object target, double due)> destroys = new();
	static List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new();
	static HashSet<MonoBehaviour> started = new();
	internal static double now;

	public static void Reset() {
		objects.Clear();
		destroys.Clear();
		routines.Clear();
	}

	public static void Run(float seconds) {
		for (int frame = 0; frame < seconds * 60; frame++) {
			Time.deltaTime = Time.timeScale / 60;
			now += Time.deltaTime;
			foreach (var script in Scripts().Where(started.Add)) script.Call("Start");
			foreach (var script in Scripts()) script.Call("Update");
			foreach (var due in routines.Where(due => due.due <= now).ToList()) {
				routines.Remove(due);
				if (Alive(due.owner)) Resume(due.owner, due.routine);
			}
			foreach (var due in destroys.Where(due => due.due <= now).ToList()) {
				destroys.Remove(due);
				DestroyNow(due.target);
			}
		}
	}

	static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(Alive).ToList();

	static bool Alive(Component component) => objects.Contains(component.gameObject) && component.gameObject.components.Contains(component);

	internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
		if (routine.MoveNext()) routines.Add((owner, routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
	}

	internal static void DestroyNow(Object target) {
		if (target is Component component) component.gameObject.components.Remove(component);
		else objects.RemoveAll(o => Within(o.transform, target));
	}

	static bool Within(Transform transform, Object target) => transform != null && (transform.gameObject == target || Within(transform.parent, target));
}
