// Replacement for the iTween tweening library (not served by any registry), written from its callers:
// MoveTo, ScaleTo and RotateTo take the object from where it is to the values given (x, y, z; an axis
// not given keeps its value) over "time" seconds (1 when not given), linearly, advanced every frame;
// "islocal" works on the local position. A new tween of the same kind replaces the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	int kind;
	bool local;
	float time, elapsed;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, 0); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, 1); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, 2); }

	static void Launch(GameObject target, Hashtable args, int kind)
	{
		foreach (Component c in target.components.ToArray())
			if (c is iTween && ((iTween)c).kind == kind) Destroy(c);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
		tween.from = tween.Get();
		tween.to = new Vector3(Value(args, "x", tween.from.x), Value(args, "y", tween.from.y), Value(args, "z", tween.from.z));
	}

	static float Value(Hashtable args, string axis, float current) { return args.ContainsKey(axis) ? Convert.ToSingle(args[axis]) : current; }

	Vector3 Get()
	{
		if (kind == 1) return transform.localScale;
		if (kind == 2) return (local ? transform.localRotation : transform.rotation).eulerAngles;
		return local ? transform.localPosition : transform.position;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = time <= 0 ? 1 : Math.Min(1, elapsed / time);
		if (kind == 0 && local) transform.localPosition = Vector3.Lerp(from, to, t);
		else if (kind == 0) transform.position = Vector3.Lerp(from, to, t);
		else if (kind == 1) transform.localScale = Vector3.Lerp(from, to, t);
		else if (local) transform.localRotation = Quaternion.Lerp(Quaternion.Euler(from), Quaternion.Euler(to), t);
		else transform.rotation = Quaternion.Lerp(Quaternion.Euler(from), Quaternion.Euler(to), t);
		if (t >= 1) Destroy(this);
	}
}
