// Stand-in for the Unity engine (plain, not Unity's code): the object model that src/ runs on.
// Objects, components, the hierarchy and MonoBehaviour's coroutines and invokes; Host drives them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other) || other == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>Removes a component, or an object with its children, at the end of the frame.</summary>
		public static void Destroy(Object obj) { if (!IsNull(obj)) Host.pendingDestroy.Add(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			// A call on a child keeps its whole root here; Unity keeps only root objects and just
			// warns when given a child.
			if (go) go.transform.root.gameObject.keptOnLoad = true;
		}

		/// <summary>A deep copy with children and components, named "name(Clone)", with no parent.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original is Component c ? c.gameObject : original as GameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Value is Component comp)
					for (Type t = comp.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (f.GetValue(comp) is Object value && map.TryGetValue(value, out Object mapped))
								f.SetValue(comp, mapped);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			copy.SetActive(source.activeSelf);
			copy.tag = source.tag;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localRotation = source.transform.localRotation;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component comp in source.components)
			{
				if (comp is Transform) continue;
				var clone = (Component)comp.MemberwiseClone();
				clone.gameObject = copy;
				clone.ResetClone();
				copy.components.Add(clone);
				map[comp] = clone;
			}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		bool active = true;

		public Transform transform { get; private set; }
		public string tag { get; set; } = "Untagged";
		public GameObject gameObject { get { return this; } }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			this.components.Add(transform);
			Host.objects.Add(this);
			foreach (Type t in components)
				if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			Host.HierarchyChanged(this, was);
		}

		public Component AddComponent(Type type)
		{
			// Awake is never called here; Unity calls it before OnEnable when a component is
			// added.
			var comp = (Component)Activator.CreateInstance(type);
			comp.gameObject = this;
			components.Add(comp);
			if (comp is Behaviour b && activeInHierarchy) b.CallMessage("OnEnable");
			return comp;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (!c.destroyed && c is T t) return t;
			return default(T);
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}

		/// <summary>Calls the method on every script of an active object; one that returns IEnumerator runs as a coroutine.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			// A message that no script handles is skipped silently, where Unity by default logs an
			// error.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed)
				{
					object result = mb.CallMessage(methodName, value);
					if (result is IEnumerator routine) mb.StartCoroutine(routine);
				}
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.objects) if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		internal virtual void ResetClone() { }

		/// <summary>Calls a method of this name, private ones too, with or without the value; null when absent.</summary>
		internal object CallMessage(string methodName, object value = null)
		{
			MethodInfo m = FindMethod(GetType(), methodName);
			if (m == null) return null;
			try { return m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Host.Fail(e.InnerException); return null; }
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo FindMethod(Type type, string methodName)
		{
			if (methods.TryGetValue((type, methodName), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == methodName && m.GetParameters().Length <= 1) { found = m; break; }
			return methods[(type, methodName)] = found;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (gameObject.activeInHierarchy) CallMessage(value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled { get { return isEnabled && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override void ResetClone() { started = false; }

		public static void print(object message) { Console.WriteLine(message); }

		/// <summary>Runs the routine to its first yield at once, then on later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return StartNamed(routine, null); }

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			return StartNamed(CallMessage(methodName, value) as IEnumerator, methodName);
		}

		Coroutine StartNamed(IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (!gameObject.activeInHierarchy)
			{
				Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(this, routine, methodName);
			Host.coroutines.Add(co);
			co.Advance();
			return co;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine co in Host.coroutines) if (co.owner == this && co.methodName == methodName) co.done = true;
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invocation { owner = this, methodName = methodName, due = Time.time + time, repeatRate = repeatRate });
		}

		public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => i.owner == this && i.methodName == methodName); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine: a stack of routines, resumed by Host when its wait is over.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly string methodName;
		internal bool done;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		double resumeAt;
		int resumeFrame;
		Coroutine waitFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.methodName = methodName;
			stack.Push(routine);
		}

		internal bool Ready { get { return waitFor != null ? waitFor.done : Host.frame >= resumeFrame && Time.time >= resumeAt - 1e-4; } }

		internal void Advance()
		{
			waitFor = null;
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { done = true; Host.Fail(e); return; }
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) done = true;
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested) { stack.Push(nested); continue; }
				resumeFrame = Host.frame + 1;
				resumeAt = current is WaitForSeconds w ? Time.time + w.seconds : 0;
				waitFor = current as Coroutine;
				return;
			}
		}
	}
}
