// iTween, working replacement for the outside tween add-on (own code, written from src/'s calls):
// MoveTo, ScaleTo and RotateTo move an object linearly over game time after their delay; when the
// delay is over, a tween replaces the running one of its kind on that object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { none, pingPong }

	string kind;
	Hashtable args;
	bool finished, begun;
	float startTime;
	Vector3 from, to;

	/// <summary>Pairs of key and value; keys are matched without case.</summary>
	public static Hashtable Hash(params object[] pairs)
	{
		var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < pairs.Length; i += 2) table[pairs[i]] = pairs[i + 1];
		return table;
	}

	/// <summary>"x", "y" or "position"; "islocal" moves the local position.</summary>
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	/// <summary>"scale": a Vector3.</summary>
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	/// <summary>"x", "y" or "z" in degrees.</summary>
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

	/// <summary>The object's unfinished tweens, delayed ones included; not its children's.</summary>
	public static int Count(GameObject target)
	{
		int count = 0;
		foreach (Component c in target.components.ToArray()) if (c is iTween t && !t.finished) count++;
		return count;
	}

	public static void Stop(GameObject target)
	{
		foreach (Component c in target.components.ToArray()) if (c is iTween t) t.Finish();
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	void Finish()
	{
		finished = true;
		Destroy(this);
	}

	static float Number(object value) { return Convert.ToSingle(value); }

	float Arg(string key, float fallback) { return args.ContainsKey(key) ? Number(args[key]) : fallback; }

	bool IsLocal { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	Vector3 Current
	{
		get
		{
			if (kind == "scale") return transform.localScale;
			if (kind == "rotate") return transform.localRotation.eulerAngles;
			return IsLocal ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == "scale") transform.localScale = value;
			else if (kind == "rotate") transform.localRotation = Quaternion.Euler(value.x, value.y, value.z);
			else if (IsLocal) transform.localPosition = value;
			else transform.position = value;
		}
	}

	/// <summary>When its delay is over, a tween replaces the running one of its kind.</summary>
	void Begin()
	{
		foreach (Component c in gameObject.components.ToArray()) if (c is iTween t && t != this && t.kind == kind && t.begun) t.Finish();
		begun = true;
		from = Current;
		object whole = args[kind == "move" ? "position" : "scale"];
		if (whole != null) to = (Vector3)whole;
		else to = new Vector3(Arg("x", from.x), Arg("y", from.y), Arg("z", from.z));
	}

	void Update()
	{
		if (finished) return;
		if (startTime == 0) startTime = Time.time + Arg("delay", 0);
		if (Time.time < startTime - 1e-4) return;
		if (!begun) Begin();
		float duration = Arg("time", 1), progress = duration <= 0 ? 1 : (Time.time - startTime) / duration;
		bool pingPong = args["looptype"] is LoopType loop && loop == LoopType.pingPong;
		if (pingPong)
		{
			float cycle = progress % 2;
			progress = cycle <= 1 ? cycle : 2 - cycle;
		}
		else if (progress >= 1 - 1e-4) progress = 1;
		Current = Vector3.Lerp(from, to, progress);
		if (!pingPong && progress >= 1) Finish();
	}
}
