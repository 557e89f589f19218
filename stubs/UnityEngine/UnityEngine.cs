// Stand-in for the Unity engine: a plain scene, frames, boxes, rays and a little physics, with only the members
// that the game's scripts call and what a host needs to build a level and drive frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public virtual string name { get; set; }
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		var go = original as GameObject ?? ((Component)original).gameObject;
		var copy = go.Copy(null);
		copy.name = go.name + "(Clone)";
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		return original is GameObject ? copy : copy.components[go.components.IndexOf((Component)original)];
	}
	/// <summary>
	/// Destroying a component here removes its whole GameObject, with all children, once Time.time
	/// reaches the delay, unlike Unity, which destroys only that component.
	/// </summary>
	public static void Destroy(Object obj, float t = 0) => Engine.dying.Add((obj as GameObject ?? ((Component)obj).gameObject, Time.time + t));
}

public class GameObject : Object
{
	public string tag = "Untagged";
	public List<Component> components = new();
	public Transform transform;
	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
	}
	public T AddComponent<T>() where T : Component, new()
	{
		var c = new T { gameObject = this };
		components.Add(c);
		return c;
	}
	public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
	public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
	public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag).ToArray();
	internal GameObject Copy(Transform parent)
	{
		var go = (GameObject)MemberwiseClone();
		go.components = components.Select(c => c.Copy(go)).ToList();
		go.transform = go.GetComponent<Transform>();
		go.transform.parent = parent;
		Engine.objects.Add(go);
		foreach (var child in Engine.objects.Where(o => o.transform.parent == transform).ToList())
			child.Copy(go.transform);
		return go;
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public Transform transform => gameObject.transform;
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	internal Component Copy(GameObject go)
	{
		var c = (Component)MemberwiseClone();
		c.gameObject = go;
		return c;
	}
}

public class Behaviour : Component { }

public class MonoBehaviour : Behaviour { }

public class Transform : Component
{
	public Vector3 localPosition;
	public Quaternion rotation = Quaternion.identity;
	public Transform parent;
	public Vector3 position
	{
		// Only the parent's position is added here, and the parent's rotation and scale are
		// ignored, unlike Unity, which applies the whole parent transform.
		get => parent == null ? localPosition : parent.position + localPosition;
		set => localPosition = parent == null ? value : value - parent.position;
	}
	public Transform Find(string name) => Engine.objects.FirstOrDefault(o => o.transform.parent == this && o.name == name)?.transform;
	public void Translate(Vector3 v) => localPosition += rotation * v;
	public bool IsChildOf(Transform t) => this == t || parent != null && parent.IsChildOf(t);
}

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
	public float this[int i] => i == 0 ? x : i == 1 ? y : z;
	public static Vector3 up => new(0, 1, 0);
	public static Vector3 left => new(-1, 0, 0);
	public static Vector3 back => new(0, 0, -1);
	public static Vector3 forward => new(0, 0, 1);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
	public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

public struct Vector2
{
	public float x, y;
}

public struct Quaternion
{
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);
	public static Quaternion identity => new(0, 0, 0, 1);
	// In degrees, turned about z first, then x, then y, as in Unity.
	public static Quaternion Euler(float x, float y, float z) => Axis(Vector3.up, y) * Axis(new(1, 0, 0), x) * Axis(Vector3.forward, z);
	static Quaternion Axis(Vector3 a, float degrees)
	{
		float s = MathF.Sin(degrees * MathF.PI / 360);
		return new(a.x * s, a.y * s, a.z * s, MathF.Cos(degrees * MathF.PI / 360));
	}
	public static Quaternion operator *(Quaternion a, Quaternion b) => new(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
		return new(r.x, r.y, r.z);
	}
}

public struct Ray
{
	public Vector3 origin, direction;
	public Ray(Vector3 origin, Vector3 direction) => (this.origin, this.direction) = (origin, direction);
}

public struct RaycastHit
{
	public Transform transform;
	public float distance;
}

public class Collision { }

public static class Mathf
{
	public const float Infinity = float.PositiveInfinity;
}

public static class Time
{
	public static float deltaTime, time;
}

public static class Random
{
	static System.Random random = new();
	public static int Range(int min, int max) => random.Next(min, max);
}

public static class Debug
{
	public static void Log(object message) => Console.WriteLine(message);
}

public class BoxCollider : Component
{
	public Vector3 size = new(1, 1, 1);
	// Whether a box of that size and centre overlaps this one; of size 0, whether this box holds the point.
	internal bool Meets(Vector3 point, Vector3 other)
	{
		Vector3 d = transform.position - point, s = size + other;
		return Math.Abs(d.x) < s.x / 2 && Math.Abs(d.y) < s.y / 2 && Math.Abs(d.z) < s.z / 2;
	}
}

public static class Physics
{
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) => Raycast(new(origin, direction), out hitInfo, Mathf.Infinity);
	// The nearest box that the ray meets within maxDistance; a box that holds the ray's origin is not hit.
	public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
	{
		hitInfo = default;
		foreach (var box in Engine.All<BoxCollider>().Where(b => !b.Meets(ray.origin, default)))
		{
			float near = 0, far = maxDistance;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i] - box.transform.position[i], half = box.size[i] / 2, t1 = (-half - o) / ray.direction[i], t2 = (half - o) / ray.direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near <= far && (hitInfo.transform == null || near < hitInfo.distance))
				hitInfo = new RaycastHit { transform = box.transform, distance = near };
		}
		return hitInfo.transform != null;
	}
}

public class Rigidbody : Component
{
	public bool useGravity = true;
	public Vector3 velocity;
	public float mass = 1;
	public void AddRelativeForce(Vector3 force) => velocity += transform.rotation * force * (Time.deltaTime / mass);
}

public class Camera : Behaviour
{
	/// <summary>
	/// This returns the first Camera in the scene whatever its tag, unlike Unity, which returns the
	/// first enabled camera tagged MainCamera; the levels here leave the camera Untagged.
	/// </summary>
	public static Camera main => Engine.All<Camera>().FirstOrDefault();
	// Orthographic: 100 screen pixels a world unit, screen point (0, 0) at the camera, the ray along +z.
	public Ray ScreenPointToRay(Vector3 p) => new(transform.position + new Vector3(p.x / 100, p.y / 100, 0), Vector3.forward);
}

public struct Touch
{
	public Vector2 position;
}

public static class Input
{
	public static Touch[] touches = { };
	public static bool mouseButton0;
	public static int touchCount => touches.Length;
	public static Touch GetTouch(int index) => touches[index];
	public static bool GetMouseButtonDown(int button) => button == 0 && mouseButton0;
	// A tap, as Unity passes touches on: a touch and a button-0 press in the same frame.
	public static void Tap(float x, float y)
	{
		touches = new[] { new Touch { position = new Vector2 { x = x, y = y } } };
		mouseButton0 = true;
	}
}

public static class Application
{
	public static string persistentDataPath = Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/Miku").FullName;
	public static Dictionary<string, Action> levels = new();
	public static string loadedLevelName, levelToLoad;
	public static bool quitting;
	public static void LoadLevel(string name) => levelToLoad = name;
	public static void Quit() => quitting = true;
}

public class GUIText : Behaviour
{
	public string text = "";
}

public class AudioSource : Behaviour
{
	/// <summary>
	/// This plays nothing and prints "sound: " with the object's name, unlike Unity, which plays
	/// the clip.
	/// </summary>
	public void Play() => Console.WriteLine("sound: " + name);
}

// The host's side: the scene, a level's build and the frame.
public static class Engine
{
	public static List<GameObject> objects = new();
	internal static List<(GameObject gameObject, float time)> dying = new();
	static HashSet<Component> started = new();
	public static List<T> All<T>() where T : Component => objects.SelectMany(o => o.components).OfType<T>().ToList();
	public static void Load(string level)
	{
		objects.Clear();
		dying.Clear();
		started.Clear();
		Application.levels[Application.loadedLevelName = level]();
	}
	static void Call(Component c, string method, params object[] args) =>
		c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
	public static void Frame(float deltaTime)
	{
		Time.deltaTime = deltaTime;
		var scripts = All<MonoBehaviour>();
		foreach (var s in scripts.Where(started.Add))
			Call(s, "Start");
		foreach (var s in scripts)
			Call(s, "Update");
		foreach (var body in All<Rigidbody>())
		{
			if (body.useGravity)
				body.velocity.y -= 9.81f * deltaTime;
			// Bodies pass through boxes here: an overlap is only reported through OnCollisionStay
			// each frame and is never pushed apart, unlike Unity, which resolves contacts between
			// solid colliders and also sends OnCollisionEnter.
			body.transform.position += body.velocity * deltaTime;
		}
		// Contacts end for a body once it is destroyed, so that a crash on two boxes at once is told once.
		foreach (var body in All<Rigidbody>())
			foreach (var box in All<BoxCollider>())
				if (!box.transform.IsChildOf(body.transform) && body.GetComponent<BoxCollider>()?.Meets(box.transform.position, box.size) == true
					&& !dying.Exists(d => d.gameObject == body.gameObject))
					foreach (var s in body.gameObject.components.ToList())
						Call(s, "OnCollisionStay", new Collision());
		Time.time += deltaTime;
		foreach (var d in dying.Where(d => d.time <= Time.time).ToList())
		{
			dying.Remove(d);
			objects.RemoveAll(o => o.transform.IsChildOf(d.gameObject.transform));
		}
		if (Application.levelToLoad != null)
			Load(Application.levelToLoad);
		Application.levelToLoad = null;
		Input.touches = new Touch[0];
		Input.mouseButton0 = false;
	}
}
