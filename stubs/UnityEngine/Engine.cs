// The engine stand-in's player loop and its host side. Unity itself cannot be had here: this runs the game's
// scripts the way the Unity player does (Awake, Start, Update, LateUpdate, OnGUI, physics, coroutines, invokes,
// messages, scene loads), one fixed frame of 1/60 s at a time. The host (example/ and the tests) registers the
// scenes and assets, feeds input and reads what was logged and drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static List<Object> toDestroy = new List<Object>();
		static List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static int deferAwake, frame;
		internal static bool buildingAsset;
		internal static int loadedLevel;
		internal static int? nextLevel;
		internal static AsyncOperation loading;

		/// <summary>What was logged (Debug.Log, sounds, links, ads, scene loads) since the host last cleared it.</summary>
		public static List<string> log = new List<string>();
		/// <summary>Every GUI call of the last frame, with its place on the screen.</summary>
		public static List<GUIRecord> screen = new List<GUIRecord>();
		public static bool quit;
		/// <summary>The file that keeps PlayerPrefs between runs.</summary>
		public static string prefsFile = "playerprefs.txt";

		public static void Reset()
		{
			objects.Clear(); scenes.Clear(); routines.Clear(); invokes.Clear(); toDestroy.Clear(); toAwake.Clear();
			Resources.assets.Clear(); log.Clear(); screen.Clear();
			quit = false; frame = 0; loadedLevel = 0; nextLevel = null; loading = null;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			Input.Clear();
			Gizmos.color = Color.white;
			Random.rng = new System.Random(0);
			PlayerPrefs.Forget();
		}

		public static void AddScene(string name, Action build) => scenes.Add((name, build));
		public static void AddResource(Object asset) => Resources.assets.Add(asset);

		/// <summary>Builds an asset (a prefab): its objects are in no scene and its scripts don't run.</summary>
		public static T Asset<T>(Func<T> build)
		{
			buildingAsset = true;
			try { return build(); }
			finally { buildingAsset = false; }
		}

		public static void Start(int level) => Load(level, true);

		// Host input, taking effect at the next frame.
		public static void Click(float x, float y) => GUI.nextClick = new Vector2(x, y);
		public static void Touch(float x, float y, int frames) => Input.Hold(x, y, frames);
		public static void RightClick() => Input.nextRightClick = true;
		public static void Key(KeyCode key) => Input.nextKey = key;
		public static void Focus() => Broadcast("OnApplicationFocus", true, b => b.awoken);

		public static List<string> DrawGizmos()
		{
			Gizmos.records.Clear();
			Broadcast("OnDrawGizmos", null, b => b.awoken);
			return Gizmos.records.ToList();
		}

		public static void Frame()
		{
			frame++;
			Time.Step();
			Input.BeginFrame();
			Starts();
			if (Time.deltaTime > 0) Physics.Step(Time.deltaTime);
			Starts();
			Broadcast("Update");
			foreach (Coroutine c in routines.ToList())
				if (c.owner == null || !c.owner.gameObject.activeInHierarchy) routines.Remove(c);
				else if (Ready(c)) Resume(c);
			foreach (var call in invokes.Where(i => Time.time >= i.time - 1e-4f).ToList())
			{
				invokes.Remove(call);
				if (call.owner != null) Message(call.owner, call.method);
			}
			DestroyPending();
			Starts();
			Broadcast("LateUpdate");
			DestroyPending();
			GUI.BeginFrame();
			Starts();
			// OnGUI runs once per frame here, in a single pass; Unity calls it once per GUI event,
			// so at least twice a frame (layout and repaint).
			Broadcast("OnGUI");
			screen = GUI.EndFrame();
			DestroyPending();
			if (nextLevel != null) Load(nextLevel.Value, false);
		}

		internal static void Log(string line) => log.Add(line);

		static IEnumerable<MonoBehaviour> Behaviours() =>
			objects.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>();

		/// <summary>The components of type T on active objects.</summary>
		public static IEnumerable<T> Active<T>() =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>();

		static void Broadcast(string message, object arg = null, Func<MonoBehaviour, bool> ready = null)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.destroyed || !(ready?.Invoke(b) ?? (b.started && b.enabled))) continue;
				if (message == "OnGUI") GUI.ResetState();
				if (message == "OnDrawGizmos") Gizmos.color = Color.white;
				Message(b, message, arg == null ? new object[0] : new[] { arg });
			}
		}

		static void Starts()
		{
			List<MonoBehaviour> due;
			while ((due = Behaviours().Where(b => b.awoken && !b.started && b.enabled && !b.destroyed).ToList()).Count > 0)
				foreach (MonoBehaviour b in due)
				{
					b.started = true;
					Message(b, "Start");
				}
		}

		// The most derived declaration with at most that many parameters, public or not, as Unity finds messages.
		internal static MethodInfo Method(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= args)
					.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
			return methods[(type, name, args)] = found;
		}

		internal static bool Message(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = Method(b.GetType(), name, args.Length);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(b, args.Take(m.GetParameters().Length).ToArray());
				if (result is IEnumerator routine) b.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException;
				Log($"{inner.GetType().Name}: {inner.Message} (in {b.GetType().Name}.{name})");
			}
			return true;
		}

		internal static void Send(GameObject g, string name, object[] args, bool requireReceiver)
		{
			if (!g.activeInHierarchy) return;
			bool received = false;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				received |= !b.destroyed && Message(b, name, args);
			if (!received && requireReceiver) Log($"SendMessage {name} has no receiver!");
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (b.gameObject.asset || b.awoken) return;
			if (deferAwake > 0) toAwake.Add(b);
			else if (b.gameObject.activeInHierarchy)
			{
				b.awoken = true;
				Message(b, "Awake");
			}
		}

		// Scene loads and clones wake their scripts once every object and reference is in place.
		static void Deferred(Action build)
		{
			deferAwake++;
			try { build(); }
			finally { deferAwake--; }
			if (deferAwake > 0) return;
			List<MonoBehaviour> woken = toAwake.ToList();
			toAwake.Clear();
			woken.ForEach(Wake);
		}

		internal static void Resume(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e)
			{
				Log($"{e.GetType().Name}: {e.Message} (in a coroutine of {c.owner.GetType().Name})");
				more = false;
			}
			routines.Remove(c);
			if (!more) return;
			c.wait = c.routine.Current;
			c.frame = frame;
			routines.Add(c);
		}

		static bool Ready(Coroutine c) => c.wait switch
		{
			WWW w => w.isDone,
			AsyncOperation a => a.isDone,
			_ => frame > c.frame,
		};

		internal static void Destroy(Object o)
		{
			if (o != null) toDestroy.Add(o);
		}

		static void DestroyPending()
		{
			List<Object> due = toDestroy.ToList();
			toDestroy.Clear();
			foreach (Object o in due.Where(o => o != null))
				if (o is GameObject g) DestroyNow(g);
				else DestroyNow((Component)o);
		}

		static void DestroyNow(GameObject g)
		{
			List<Transform> tree = g.transform.Tree().ToList();
			foreach (Transform t in tree)
				foreach (Component c in t.gameObject.components.ToList()) DestroyNow(c);
			foreach (Transform t in tree)
			{
				t.gameObject.destroyed = true;
				objects.Remove(t.gameObject);
			}
			g.transform.parent?.children.Remove(g.transform);
		}

		static void DestroyNow(Component c)
		{
			// Only OnDisable is sent here. Unity also sends OnDestroy to a destroyed script that
			// had been awake, and no script gets OnDestroy from this stub.
			if (c is MonoBehaviour b && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Message(b, "OnDisable");
			c.destroyed = true;
			if (!(c is Transform)) c.gameObject.components.Remove(c);
		}

		static void Load(int level, bool first)
		{
			nextLevel = null;
			if (level < 0 || level >= scenes.Count)
			{
				Log($"Level {level} couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) DestroyNow(g);
			loadedLevel = level;
			Deferred(scenes[level].build);
			Log($"scene {level} \"{scenes[level].name}\" loaded");
			if (loading != null) loading.isDone = true;
			loading = null;
			if (!first) Broadcast("OnLevelWasLoaded", level, b => b.awoken);
		}

		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject clone = null;
			Deferred(() =>
			{
				clone = CopyTree(original.transform, map).gameObject;
				foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
					CopyFields(pair.Key, pair.Value, map);
				clone.name = original.name + "(Clone)";
				clone.transform.position = position ?? original.transform.position;
				clone.transform.rotation = rotation ?? original.transform.rotation;
			});
			return clone;
		}

		static Transform CopyTree(Transform t, Dictionary<Object, Object> map)
		{
			bool wasAsset = buildingAsset;
			buildingAsset = false;
			GameObject g = new GameObject(t.name) { tag = t.tag, active = t.gameObject.active };
			buildingAsset = wasAsset;
			map[t.gameObject] = g;
			map[t] = g.transform;
			g.transform.localPos = t.localPos;
			g.transform.localRot = t.localRot;
			foreach (Component c in t.gameObject.components.Skip(1))
			{
				Component copy = (Component)Activator.CreateInstance(c.GetType());
				copy.gameObject = g;
				g.components.Add(copy);
				map[c] = copy;
				if (copy is MonoBehaviour b) Wake(b);
			}
			foreach (Transform child in t.children)
			{
				Transform copy = CopyTree(child, map);
				copy.parent = g.transform;
				copy.localPos = child.localPos;
				copy.localRot = child.localRot;
			}
			return g.transform;
		}

		// Copies what Unity serializes: public fields and [SerializeField] ones, not [NonSerialized] ones; references
		// to the original's own objects point at the clone's.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.Attributes.HasFlag(FieldAttributes.NotSerialized)) continue;
					object value = f.GetValue(from);
					if (value is Array array)
					{
						Array copy = (Array)array.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object o && map.TryGetValue(o, out Object mapped)) copy.SetValue(mapped, i);
						value = copy;
					}
					else if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
					// A List<T> or other non-array field is set by reference, so the clone and the
					// original share it. Unity serializes public List<T> fields, which gives a
					// clone its own copy.
					f.SetValue(to, value);
				}
		}
	}
}
