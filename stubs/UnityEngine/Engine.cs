// Stand-in for the Unity engine's player loop. Engine is the one host-facing class: the example and
// the tests register and load scenes, run frames, feed input, fire triggers, read the log and reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<(string scene, AsyncOperation operation)> loads = new List<(string, AsyncOperation)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), (MethodInfo method, Type parameter)> methods = new Dictionary<(Type, string), (MethodInfo, Type)>();
		static bool loading;

		/// <summary>Every line logged since the last reset; errors start with "ERROR ".</summary>
		public static readonly List<string> Log = new List<string>();
		public static int Errors { get; internal set; }
		public static bool QuitRequested { get; internal set; }
		public static IReadOnlyDictionary<string, object> Prefs => PlayerPrefs.values;

		internal sealed class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public float time;
		}

		/// <summary>Drops every object, awake scripts getting OnDestroy, and the clock, input and log; PlayerPrefs are read from prefsPath.</summary>
		public static void Reset(string prefsPath)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.awoken) Call(b, "OnDestroy", null);
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			loads.Clear();
			Log.Clear();
			Errors = 0;
			QuitRequested = false;
			Time.frameCount = 0;
			Time.time = Time.realtimeSinceStartup = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.keysDown.Clear();
			Input.touches = new Touch[0];
			Input.acceleration = Vector3.zero;
			Random.rng = new System.Random(0);
			RenderSettings.fogStartDistance = RenderSettings.fogEndDistance = 0;
			RenderSettings.fogColor = default;
			PlayerPrefs.Load(prefsPath);
		}

		public static void Register(string scene, Action build) => scenes[scene] = build;
		internal static bool HasScene(string scene) => scenes.ContainsKey(scene);

		/// <summary>Builds every object of the scene first, then wakes them in the order they were made.</summary>
		public static void LoadScene(string scene)
		{
			int first = objects.Count;
			loading = true;
			try { scenes[scene](); }
			finally { loading = false; }
			foreach (GameObject go in objects.GetRange(first, objects.Count - first)) Sync(go, false);
		}

		/// <summary>One frame of 1/60 s: loads, Start, FixedUpdate, Update, coroutines and Invoke, LateUpdate.</summary>
		public static void Frame()
		{
			Time.frameCount++;
			Time.realtimeSinceStartup += 1f / 60;
			Time.deltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			foreach (var load in loads.ToArray())
			{
				loads.Remove(load);
				LoadScene(load.scene);
				load.operation.isDone = true;
			}
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.live && !b.started && b.wokenFrame < Time.frameCount)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			}
			// FixedUpdate runs exactly once per frame here whenever timeScale is above zero. Unity
			// runs it on its own fixed timestep, 0.02 s by default, so one rendered frame can get
			// no call, one call or several.
			if (Time.timeScale > 0) Each("FixedUpdate");
			Each("Update");
			RunCoroutines();
			Each("LateUpdate");
			Input.keysDown.Clear();
		}

		public static void Wait(float seconds)
		{
			for (int i = Mathf.RoundToInt(seconds * 60); i > 0 && !QuitRequested; i--) Frame();
		}

		/// <summary>A key goes down for one frame.</summary>
		public static void PressKey(KeyCode key)
		{
			Input.keysDown.Add(key);
			Frame();
		}

		public static void SetTouches(params Vector2[] positions) =>
			Input.touches = positions.Select(p => new Touch { position = p }).ToArray();

		public static void Tilt(float x) => Input.acceleration = new Vector3(x, 0, 0);

		/// <summary>What physics would do when other's collider enters the trigger: OnTriggerEnter on both
		/// objects' scripts, each given the other's collider where it takes one. False when either is
		/// inactive or has no enabled collider.</summary>
		public static bool Enter(GameObject trigger, GameObject other)
		{
			Collider triggerCollider = trigger.GetComponent<Collider>(), otherCollider = other.GetComponent<Collider>();
			// No isTrigger flag or Rigidbody is checked here, since Collider in this stub has
			// neither. In Unity, OnTriggerEnter only fires when at least one of the two colliders
			// is a trigger and at least one of the objects has a Rigidbody.
			if (!trigger.activeInHierarchy || !other.activeInHierarchy || !triggerCollider || !otherCollider
				|| !triggerCollider.enabled || !otherCollider.enabled) return false;
			foreach (MonoBehaviour b in trigger.components.OfType<MonoBehaviour>().ToArray()) Call(b, "OnTriggerEnter", otherCollider);
			foreach (MonoBehaviour b in other.components.OfType<MonoBehaviour>().ToArray()) Call(b, "OnTriggerEnter", triggerCollider);
			return true;
		}

		/// <summary>Active objects at a path of names; a leading "/" starts at a root.</summary>
		public static IEnumerable<GameObject> FindAll(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.transform;
				bool match = true;
				for (int i = parts.Length - 2; i >= 0 && match; i--)
				{
					t = t.parent;
					match = t != null && t.name == parts[i];
				}
				if (match && (!path.StartsWith("/") || t.parent == null)) yield return go;
			}
		}

		internal static GameObject Find(string path) => FindAll(path).FirstOrDefault();

		public static IEnumerable<GameObject> Objects => objects.ToArray();

		/// <summary>Scripts enabled during this frame wait for the next one.</summary>
		static void Each(string method)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.live && b.started && b.enabledFrame < Time.frameCount) Call(b, method, null);
		}

		/// <summary>Brings each script of the object, and of its children when asked, in line with
		/// whether it is active: Awake once, then OnEnable, or OnDisable.</summary>
		internal static void Sync(GameObject go, bool children)
		{
			if (loading) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour b)) continue;
				if (!b.awoken && !b.destroyed && go.activeInHierarchy)
				{
					b.awoken = true;
					b.wokenFrame = Time.frameCount;
					Call(b, "Awake", null);
				}
				bool should = !b.destroyed && go.activeInHierarchy && b.enabled;
				if (should && !b.live)
				{
					b.live = true;
					b.enabledFrame = Time.frameCount;
					Call(b, "OnEnable", null);
				}
				else if (!should && b.live)
				{
					b.live = false;
					if (!go.activeInHierarchy) coroutines.ForEach(co => co.done |= ReferenceEquals(co.owner, b));
					Call(b, "OnDisable", null);
				}
			}
			if (children)
				foreach (Transform t in go.transform.children.ToArray()) Sync(t.gameObject, true);
		}

		internal static void Destroy(Object o)
		{
			if (!o) return;
			o.destroyed = true;
			if (o is GameObject go)
			{
				Sync(go, true);
				Forget(go);
				go.transform.SetParentLocal(null);
			}
			else if (o is MonoBehaviour b)
			{
				Sync(b.gameObject, false);
				behaviours.Remove(b);
			}
		}

		static void Forget(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				if (!(c is MonoBehaviour b)) continue;
				behaviours.Remove(b);
				if (b.awoken) Call(b, "OnDestroy", null);
			}
			foreach (Transform t in go.transform.children) Forget(t.gameObject);
		}

		/// <summary>Calls a script's method by name, public or not, with arg where it takes one; an
		/// exception is logged as an error. False when the script has no such method.</summary>
		internal static bool Call(MonoBehaviour b, string name, object arg)
		{
			Type type = b.GetType();
			if (!methods.TryGetValue((type, name), out var found))
			{
				MethodInfo m = null;
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(type, name)] = found = (m, m?.GetParameters().FirstOrDefault()?.ParameterType);
			}
			if (found.method == null) return false;
			try
			{
				found.method.Invoke(b, found.parameter == null ? null : new[] { Convert(arg, found.parameter) });
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			catch (Exception e) { LogException(e); }
			return true;
		}

		static object Convert(object arg, Type type)
		{
			if (arg == null || type.IsInstanceOfType(arg)) return arg;
			return System.Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		static void LogException(Exception e)
		{
			string at = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
			Debug.LogError(e.GetType().Name + ": " + e.Message + " " + at);
		}

		internal static void SendMessage(GameObject go, string name, object arg)
		{
			bool received = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
				received |= !b.destroyed && Call(b, name, arg);
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				LogException(e);
				return;
			}
			c.waitingFor = c.routine.Current;
			c.resumeFrame = Time.frameCount + 1;
			if (c.waitingFor is WaitForSeconds w) c.resumeTime = Time.time + w.seconds;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || Time.frameCount < c.resumeFrame) continue;
				bool ready = c.waitingFor switch
				{
					Coroutine other => other.done,
					AsyncOperation operation => operation.isDone,
					WaitForSeconds _ => Time.time >= c.resumeTime - 1e-4f,
					_ => true,
				};
				if (ready) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (Pending p in invokes.ToArray())
			{
				if (Time.time < p.time - 1e-4f) continue;
				invokes.Remove(p);
				if (p.owner) Call(p.owner, p.method, null);
			}
		}

		/// <summary>Instantiate: copies the object and its children with their scripts' serialized fields;
		/// references into the original point into the copy.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			bool wasLoading = loading;
			loading = true;
			GameObject copy = CloneTree(source, null, map);
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, from.GetType(), map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = position.HasValue ? rotation : source.transform.rotation;
			loading = wasLoading;
			Sync(copy, true);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			go.SetActiveQuietly(source.activeSelf);
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.SetParentLocal(parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component added = go.AddComponent(c.GetType());
				if (c is Behaviour from) ((Behaviour)added).enabled = from.enabled;
				map[c] = added;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>Copies what Unity serializes: public and [SerializeField] fields of the script's own
		/// classes.</summary>
		static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
		{
			for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly || t == type; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute)) || !f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
					if (CopyValue(f.GetValue(from), map, out object value)) f.SetValue(to, value);
				}
			}
		}

		static bool CopyValue(object v, Dictionary<object, object> map, out object copy)
		{
			copy = v;
			switch (v)
			{
				case null: case string _: return true;
				case Object o: copy = map.TryGetValue(o, out object m) ? m : o; return true;
				case Delegate _: return false;
				case Array a:
					Array array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) array.SetValue(CopyValue(a.GetValue(i), map, out object e) ? e : null, i);
					copy = array;
					return true;
				case IList list when v.GetType().IsGenericType:
					IList items = (IList)Activator.CreateInstance(v.GetType());
					foreach (object item in list) items.Add(CopyValue(item, map, out object e) ? e : null);
					copy = items;
					return true;
			}
			Type type = v.GetType();
			if (type.IsValueType) return true;
			if (!type.IsDefined(typeof(SerializableAttribute), false)) return false;
			copy = Activator.CreateInstance(type);
			CopyFields(v, copy, type, map);
			return true;
		}
	}
}
