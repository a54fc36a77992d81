// Stand-in for iTween, the Unity tween script: a small working replacement of the calls the game
// makes (MoveTo, ScaleTo, FadeTo, Hash, EaseType), written from its callers. Every ease is linear.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Tweens move, scale or fade an object by adding a component whose Update eases it toward the
/// target each frame, then removes itself and sends oncomplete. Unlike iTween, the easetype entry
/// of the hashtable is never read.
/// </summary>
public class iTween : MonoBehaviour
{
	/// <summary>
	/// iTween's enum has many more ease types; here there are only these two, and neither changes
	/// the curve.
	/// </summary>
	public enum EaseType { linear, spring }

	string kind;
	float[] from;
	float?[] to;
	float duration, elapsed;
	string oncomplete;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("x", position.x, "y", position.y, "z", position.z, "time", time)); }

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("x", scale.x, "y", scale.y, "z", scale.z, "time", time)); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	/// <summary>
	/// Tweens the alpha of the renderers of the object and its children.
	/// </summary>
	public static void FadeTo(GameObject target, float alpha, float time) { Launch(target, "fade", Hash("x", alpha, "time", time)); }

	/// <summary>
	/// A new tween of a kind replaces the one running on the object; time 0 applies at once.
	/// </summary>
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList())
		{
			old.kind = null;
			Destroy(old);
		}
		float?[] to = new[] { "x", "y", "z" }.Select(k => args.ContainsKey(k) ? Convert.ToSingle(args[k]) : (float?)null).ToArray();
		float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		string oncomplete = args["oncomplete"] as string;
		if (time <= 0)
		{
			Apply(target, kind, to, to.Select(v => v ?? 0).ToArray(), 1);
			if (oncomplete != null)
				target.SendMessage(oncomplete);
			return;
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.to = to;
		tween.from = Read(target, kind);
		tween.duration = time;
		tween.oncomplete = oncomplete;
	}

	static float[] Read(GameObject target, string kind)
	{
		Vector3 v = kind == "move" ? target.transform.position : target.transform.localScale;
		if (kind == "fade")
		{
			Renderer r = Engine.Tree(target).Select(g => g.renderer).FirstOrDefault(x => x != null);
			v.x = r == null ? 1 : r.material.color.a;
		}
		return new[] { v.x, v.y, v.z };
	}

	static void Apply(GameObject target, string kind, float?[] to, float[] from, float t)
	{
		float[] now = Read(target, kind);
		for (int i = 0; i < 3; i++)
			if (to[i].HasValue)
				now[i] = t >= 1 ? to[i].Value : from[i] + (to[i].Value - from[i]) * t;
		Vector3 v = new Vector3(now[0], now[1], now[2]);
		if (kind == "move")
			target.transform.position = v;
		else if (kind == "scale")
			target.transform.localScale = v;
		else
			foreach (Renderer r in Engine.Tree(target).SelectMany(g => g.components.OfType<Renderer>()))
				r.material.color.a = v.x;
	}

	void Update()
	{
		if (kind == null)
			return;
		elapsed += Time.deltaTime;
		Apply(gameObject, kind, to, from, elapsed / duration);
		if (elapsed >= duration)
		{
			kind = null;
			Destroy(this);
			if (oncomplete != null)
				gameObject.SendMessage(oncomplete);
		}
	}
}
