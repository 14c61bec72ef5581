// Stand-in for the LeanTween tweening plug-in: scale, rotateX and moveLocal tweens advanced by the
// engine host once per frame (update), with linear and easeOutBack easing and an onComplete callback.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// LeanTween itself offers many more easing curves, such as easeInQuad and easeOutQuad; this stub
/// accepts only linear and easeOutBack.
/// </summary>
public enum LeanTweenType { linear, easeOutBack }

public class LTDescr
{
	internal enum Kind { Scale, RotateX, MoveLocal }

	internal GameObject target;
	internal Kind kind;
	internal Vector3 from;
	internal Vector3 to;
	internal float time;
	internal float elapsed;
	internal LeanTweenType ease = LeanTweenType.linear;
	public Action onComplete;

	public LTDescr setEase(LeanTweenType type)
	{
		ease = type;
		return this;
	}

	public LTDescr setOnComplete(Action action)
	{
		onComplete = action;
		return this;
	}

	internal static float Ease(LeanTweenType type, float t)
	{
		if (type == LeanTweenType.easeOutBack)
		{
			const float c1 = 1.70158f;
			const float c3 = c1 + 1f;
			float u = t - 1f;
			return 1f + c3 * u * u * u + c1 * u * u;
		}
		return t;
	}

	internal void Apply(Vector3 value)
	{
		Transform tr = target.transform;
		switch (kind)
		{
			case Kind.Scale: tr.localScale = value; break;
			case Kind.MoveLocal: tr.localPosition = value; break;
			case Kind.RotateX:
				Vector3 e = tr.localEulerAngles;
				e.x = value.x;
				tr.localEulerAngles = e;
				break;
		}
	}
}

public static class LeanTween
{
	static List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		return Add(gameObject, LTDescr.Kind.Scale, gameObject.transform.localScale, to, time);
	}

	public static LTDescr rotateX(GameObject gameObject, float toX, float time)
	{
		Vector3 from = gameObject.transform.localEulerAngles;
		return Add(gameObject, LTDescr.Kind.RotateX, from, new Vector3(toX, from.y, from.z), time);
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		return Add(gameObject, LTDescr.Kind.MoveLocal, gameObject.transform.localPosition, to, time);
	}

	static LTDescr Add(GameObject gameObject, LTDescr.Kind kind, Vector3 from, Vector3 to, float time)
	{
		LTDescr d = new LTDescr();
		d.target = gameObject;
		d.kind = kind;
		d.from = from;
		d.to = to;
		d.time = time;
		tweens.Add(d);
		return d;
	}

	// Called by the engine host once per frame, after coroutines.
	internal static void update(float deltaTime)
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			if (d.target == null)
			{
				tweens.Remove(d);
				continue;
			}
			d.elapsed += deltaTime;
			float t = d.time <= 0f ? 1f : System.Math.Min(d.elapsed / d.time, 1f);
			if (t < 1f)
			{
				d.Apply(d.from + (d.to - d.from) * LTDescr.Ease(d.ease, t));
				continue;
			}
			d.Apply(d.to);
			tweens.Remove(d);
			if (d.onComplete != null)
				d.onComplete();
		}
	}

	// Called by the engine host on Reset, between test runs.
	internal static void reset()
	{
		tweens.Clear();
	}
}
