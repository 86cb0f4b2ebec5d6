// Stand-in for the Unity engine (plain, not Unity's code): the host's side. It keeps the scene's
// objects, runs game time in fixed frames only when asked (Start, 2D triggers, Update, coroutines,
// invokes, image fades, then the end of the frame's destroys and scene load), and records what the
// game asked the platform for.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 0.02f;

		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string methodName;
			internal double due;
			internal float repeatRate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<UI.Image> fading = new List<UI.Image>();
		internal static int frame;
		internal static double time;
		static readonly Dictionary<object, Action> scenes = new Dictionary<object, Action>();
		static readonly List<Exception> errors = new List<Exception>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		static bool levelPending;

		/// <summary>The last scene the game asked for, by name or build index.</summary>
		public static object LevelRequested { get; private set; }
		public static readonly List<string> OpenedUrls = new List<string>();

		/// <summary>Empties the scene and sets time, prefs, records, platform, input and Random back to their start.</summary>
		public static void Reset()
		{
			objects.Clear(); pendingDestroy.Clear(); coroutines.Clear(); invokes.Clear(); fading.Clear();
			scenes.Clear(); errors.Clear(); touching.Clear(); OpenedUrls.Clear();
			frame = 0; time = 0; levelPending = false; LevelRequested = null;
			PlayerPrefs.DeleteAll();
			Random.InitState(0);
			Application.platform = RuntimePlatform.LinuxPlayer;
			Input.mousePosition = Vector3.zero;
			ConsoliAds.Instance = new ConsoliAds();
			GSSAndroidInApp.AndroidInAppPurchases.Reset();
		}

		/// <summary>Builds the scene's objects when the game loads it by this name or index.</summary>
		public static void RegisterScene(string name, int index, Action build)
		{
			scenes[name] = build;
			scenes[index] = build;
		}

		/// <summary>Takes the object and its children out of the scene, as an asset that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--) Frame();
		}

		public static void Frame()
		{
			frame++;
			time += FrameTime;
			foreach (MonoBehaviour mb in Scripts())
				if (!mb.started && mb.isActiveAndEnabled)
				{
					mb.started = true;
					if (mb.CallMessage("Start") is System.Collections.IEnumerator routine) mb.StartCoroutine(routine);
				}
			Triggers();
			foreach (MonoBehaviour mb in Scripts())
				if (mb.started && mb.isActiveAndEnabled) mb.CallMessage("Update");
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && co.Ready) co.Advance();
			coroutines.RemoveAll(co => co.done);
			foreach (Invocation inv in invokes.ToArray())
			{
				if (!invokes.Contains(inv) || time < inv.due - 1e-4) continue;
				if (inv.repeatRate > 0) inv.due += inv.repeatRate; else invokes.Remove(inv);
				if (!inv.owner.destroyed) inv.owner.CallMessage(inv.methodName);
			}
			foreach (UI.Image image in fading.ToArray()) image.StepFade();
			EndOfFrame();
			// Exceptions from game code are gathered and rethrown together at the end of the
			// frame, unlike Unity, which logs them and keeps running.
			if (errors.Count > 0)
			{
				var thrown = new AggregateException(errors);
				errors.Clear();
				throw thrown;
			}
		}

		internal static void Fail(Exception e)
		{
			Console.Error.WriteLine(e);
			errors.Add(e);
		}

		internal static void RequestLevel(object level)
		{
			LevelRequested = level;
			levelPending = true;
		}

		static List<MonoBehaviour> Scripts()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		/// <summary>
		/// Any two enabled box colliders on different active objects that begin to overlap get
		/// OnTriggerEnter2D, with no Rigidbody2D or isTrigger check. Unity needs a Rigidbody2D for
		/// this, and it also sends Stay and Exit messages, which this stub never does.
		/// </summary>
		static void Triggers()
		{
			var colliders = new List<BoxCollider2D>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is BoxCollider2D box && box.enabled && !box.destroyed) colliders.Add(box);
			List<Vector3[]> boxes = colliders.ConvertAll(c => c.WorldBox());
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			var entered = new List<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders[i].gameObject != colliders[j].gameObject && BoxCollider2D.Overlap(boxes[i], boxes[j]))
					{
						var pair = (colliders[i], colliders[j]);
						now.Add(pair);
						if (!touching.Contains(pair)) entered.Add(pair);
					}
			touching = now;
			foreach (var (a, b) in entered)
			{
				a.gameObject.SendMessage("OnTriggerEnter2D", b);
				b.gameObject.SendMessage("OnTriggerEnter2D", a);
			}
		}

		static void EndOfFrame()
		{
			foreach (Object obj in pendingDestroy.ToArray())
			{
				if (obj is GameObject go) DestroyTree(go);
				else if (obj is Component c && !c.destroyed) { c.destroyed = true; c.gameObject.components.Remove(c); }
			}
			pendingDestroy.Clear();
			if (!levelPending) return;
			levelPending = false;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keptOnLoad) DestroyTree(go);
			if (scenes.TryGetValue(LevelRequested, out Action build)) build();
		}

		static void DestroyTree(GameObject go)
		{
			if (go.destroyed) return;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			MarkDestroyed(go);
		}

		/// <summary>
		/// Destroyed objects get no OnDisable or OnDestroy call here, whereas Unity sends both.
		/// </summary>
		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Coroutine co in coroutines) if (co.owner.gameObject == go) co.done = true;
			invokes.RemoveAll(i => i.owner.gameObject == go);
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		/// <summary>Calls OnEnable or OnDisable under an object whose activeInHierarchy changed; deactivation ends coroutines.</summary>
		internal static void HierarchyChanged(GameObject go, bool wasActive)
		{
			bool active = go.activeInHierarchy;
			if (active != wasActive) Propagate(go, active);
		}

		static void Propagate(GameObject go, bool active)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b && b.enabled) b.CallMessage(active ? "OnEnable" : "OnDisable");
			if (!active) foreach (Coroutine co in coroutines) if (co.owner.gameObject == go) co.done = true;
			foreach (Transform child in go.transform.children)
				if (child.gameObject.activeSelf) Propagate(child.gameObject, active);
		}
	}
}
