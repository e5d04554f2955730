// Stand-in for the Unity engine: only the members the game's scripts call. Nothing is drawn; scene objects keep
// their names, tags, positions and components, and Engine runs the scripts as Unity does: Start, invokes,
// coroutines and frames of game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		public static void Destroy(Object obj) {
			if (obj is GameObject gameObject) {
				Engine.Remove(gameObject);
			}
		}
	}

	public class GameObject : Object {
		public string tag;
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();

		// A prefab stays out of the scene: not found, not started, until NGUITools.AddChild copies it.
		public GameObject(string name, Transform parent = null, bool prefab = false) {
			this.name = name;
			transform.parent = parent;
			Add(transform);
			if (!prefab) {
				Engine.scene.Add(this);
			}
		}

		public static GameObject Find(string name) {
			return Engine.scene.Find(o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.scene.Find(o => o.tag == tag);
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			return Add(new T());
		}

		internal T Add<T>(T component) where T : Component {
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour && Engine.scene.Contains(this)) {
				Engine.toStart.Add(behaviour);
			}
			return component;
		}

		// Calls the method on every component that has it, as NGUI does with OnClick for a tap.
		public void SendMessage(string methodName) {
			foreach (Component component in components.ToList()) {
				Engine.Call(component, methodName);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		internal object Copy() {
			return MemberwiseClone();
		}
	}

	public class Transform : Component {
		public Transform parent;
		Vector3 localPosition;

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Transform FindChild(string name) {
			return Engine.scene.Find(o => o.transform.parent == this && o.name == name)?.transform;
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) {
			Engine.Step(this, routine);
		}

		public void StartCoroutine(string methodName) {
			StartCoroutine((IEnumerator)Engine.Method(this, methodName).Invoke(this, null));
		}

		public void Invoke(string methodName, float time) {
			Engine.Later(this, Invoking(methodName, time, -1));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.Later(this, Invoking(methodName, time, repeatRate));
		}

		IEnumerator Invoking(string methodName, float time, float repeatRate) {
			if (time > 0) {
				yield return new WaitForSeconds(time);
			}
			while (true) {
				Engine.Call(this, methodName);
				if (repeatRate < 0) {
					yield break;
				}
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public class Random {
		static readonly System.Random random = new System.Random();

		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	// Kept in PlayerPrefs.txt beside the program, so that a later start reads them back.
	public static class PlayerPrefs {
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs => prefs ??= File.Exists(file)
			? File.ReadLines(file).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1])
			: new Dictionary<string, string>();

		public static string GetString(string key) {
			return Prefs.TryGetValue(key, out string value) ? value : "";
		}

		public static void SetString(string key, string value) {
			Prefs[key] = value;
			Save();
		}

		public static void DeleteAll() {
			Prefs.Clear();
			Save();
		}

		static void Save() {
			File.WriteAllLines(file, Prefs.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}

	public static class SystemInfo {
		public static string deviceUniqueIdentifier => Environment.MachineName;
	}

	// A renderer is not rebuilt: emitted particles are not drawn.
	public class ParticleSystem : Component {
		public void Emit(int count) {
		}
	}

	// No Play Games server here: the active platform signs the player in, and each board keeps the last score reported.
	public static class Social {
		public static ISocialPlatform Active;
		public static readonly LocalUser localUser = new LocalUser();
		static readonly Dictionary<string, long> boards = new Dictionary<string, long>();

		public static void ReportScore(long score, string board, Action<bool> callback) {
			if (localUser.authenticated) {
				boards[board] = score;
			}
			callback(localUser.authenticated);
		}

		public static void ShowLeaderboardUI() {
			foreach (KeyValuePair<string, long> board in boards) {
				Debug.Log("Leaderboard " + board.Key + ": " + board.Value);
			}
		}
	}

	// The engine's side that the host calls: the scene, and frames of game time that run Start, invokes and coroutines.
	public static class Engine {
		public const float frameTime = 0.02f;
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> waiting = new();
		static int frame;

		// Empties the scene for a new one, as a new start of the game.
		public static void Reset() {
			scene.Clear();
			toStart.Clear();
			waiting.Clear();
			Social.Active = null;
			Social.localUser.authenticated = false;
		}

		// Starts what was added since, then runs frames for that much game time.
		public static void Run(float seconds) {
			StartNew();
			RunDue();
			for (int count = Frames(seconds); count > 0; count--) {
				frame++;
				StartNew();
				RunDue();
			}
		}

		static void RunDue() {
			foreach (var due in waiting.Where(w => w.frame <= frame).ToList()) {
				if (waiting.Remove(due)) {
					Step(due.owner, due.routine);
				}
			}
		}

		// An invoke runs in this frame once the objects added so far have started.
		internal static void Later(MonoBehaviour owner, IEnumerator routine) {
			waiting.Add((owner, routine, frame));
		}

		static void StartNew() {
			while (toStart.Count > 0) {
				MonoBehaviour behaviour = toStart[0];
				toStart.RemoveAt(0);
				if (scene.Contains(behaviour.gameObject)) {
					Call(behaviour, "Start");
				}
			}
		}

		static int Frames(float seconds) {
			return (int)Math.Ceiling(seconds / (double)frameTime - 0.0001);
		}

		// Runs the routine up to its next yield, then, while its object is in the scene, waits for its WaitForSeconds
		// to be over (0 = next frame).
		internal static void Step(MonoBehaviour owner, IEnumerator routine) {
			try {
				if (routine.MoveNext() && scene.Contains(owner.gameObject)) {
					waiting.Add((owner, routine, frame + Math.Max(1, Frames((routine.Current as WaitForSeconds)?.seconds ?? 0))));
				}
			} catch (Exception e) {
				Log(e, owner.GetType().Name);
			}
		}

		internal static MethodInfo Method(object target, string methodName) {
			return target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
		}

		// Calls the named parameterless method if there is one; what it throws is printed and the rest go on.
		internal static void Call(object target, string methodName) {
			try {
				Method(target, methodName)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
			} catch (Exception e) {
				Log(e, target.GetType().Name + "." + methodName);
			}
		}

		static void Log(Exception e, string where) {
			Debug.Log(e.GetType().Name + ": " + e.Message + " (in " + where + ")");
		}

		// Removes the object and those under it, and stops their invokes and coroutines.
		internal static void Remove(GameObject gameObject) {
			scene.RemoveAll(o => Under(o.transform, gameObject.transform));
			waiting.RemoveAll(w => !scene.Contains(w.owner.gameObject));
		}

		static bool Under(Transform transform, Transform root) {
			for (; transform != null; transform = transform.parent) {
				if (transform == root) {
					return true;
				}
			}
			return false;
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ISocialPlatform {
	}

	public class LocalUser {
		public bool authenticated;

		public void Authenticate(Action<bool> callback) {
			authenticated = Social.Active != null;
			callback(authenticated);
		}
	}
}

// count10 imports it; nothing of it is used.
namespace UnityEngine.UI {
}
