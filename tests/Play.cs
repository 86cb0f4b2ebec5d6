using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Helpers that build a scene's objects as Unity would load them and play it as a player does.</summary>
static class Play
{
	/// <summary>Empties the stand-in and the shared state.</summary>
	public static void Reset()
	{
		Host.Reset();
		StaticVariables.resetAllVariables();
		StaticVariables.CharacterSelect = 3;
		StaticVariables.LevelSelect = 1;
	}

	/// <summary>A UI object under the parent at the local position, with the components, active.</summary>
	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, params Type[] components)
	{
		var go = new GameObject(name, typeof(RectTransform));
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>An object with a box collider of the given size.</summary>
	public static GameObject Box(string name, Transform parent, float x, float y, float size, params Type[] components)
	{
		GameObject go = Obj(name, parent, x, y, components);
		go.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
		return go;
	}

	public static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>"SoundEffects" with PlayEffects, an AudioSource and a blank clip in each slot.</summary>
	public static PlayEffects SoundEffects()
	{
		var effects = Obj("SoundEffects", null, 0, 0, typeof(AudioSource), typeof(PlayEffects)).GetComponent<PlayEffects>();
		foreach (var field in typeof(PlayEffects).GetFields())
			if (field.FieldType == typeof(AudioClip)) field.SetValue(effects, new AudioClip { name = field.Name });
		return effects;
	}

	/// <summary>Each public Sprite field a blank sprite of its name; each GameObject field the object the lookup gives for its name, where it gives one.</summary>
	public static void Wire(MonoBehaviour script, Func<string, GameObject> objectNamed)
	{
		foreach (var f in script.GetType().GetFields())
			if (f.FieldType == typeof(Sprite)) f.SetValue(script, new Sprite { name = f.Name });
			else if (f.FieldType == typeof(GameObject) && objectNamed(f.Name) is GameObject go) f.SetValue(script, go);
	}

	/// <summary>A click: the action runs only while the Button is interactable, as a Button does.</summary>
	public static void Click(GameObject button, Action onClick)
	{
		if (button.GetComponent<Button>() == null || button.GetComponent<Button>().interactable) onClick();
	}

	/// <summary>A drag: begin, the pointer over the world point, a frame so triggers fire, the drop.</summary>
	public static void Drag(ItemsDrag drag, GameObject item, Vector3 world)
	{
		var rect = (RectTransform)item.transform;
		drag.BeginDrag(rect);
		Input.mousePosition = world;
		drag.Drag(rect);
		Host.Frame();
		drag.EndDrag(rect);
	}

	public static void Drag(ItemsDrag drag, GameObject item, GameObject target) { Drag(drag, item, target.transform.position); }
}
