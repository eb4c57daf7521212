// Stand-in for this project of EZ GUI's animation classes (EZAnimation, AnimateScale, AnimatePosition,
// AnimateRotation): tweens a transform frame by frame, then sets the final value and calls the completion delegate.
using System.Collections.Generic;
using UnityEngine;

public abstract class EZAnimation
{
	public enum ANIM_MODE { To }
	public enum EASING_TYPE { Linear, ElasticIn, ElasticOut }
	public delegate float Interpolator(float time, float start, float delta, float duration);
	public delegate void CompletionDelegate(EZAnimation anim);

	public static Interpolator GetInterpolator(EASING_TYPE type)
	{
		if (type == EASING_TYPE.ElasticIn) return ElasticIn;
		if (type == EASING_TYPE.ElasticOut) return ElasticOut;
		return Linear;
	}

	static float Linear(float t, float b, float c, float d) { return c * t / d + b; }

	static float ElasticIn(float t, float b, float c, float d)
	{
		if (t <= 0) return b;
		if ((t /= d) >= 1) return b + c;
		float p = d * 0.3f, s = p / 4;
		t -= 1;
		return -(c * (float)System.Math.Pow(2, 10 * t) * (float)System.Math.Sin((t * d - s) * (2 * System.Math.PI) / p)) + b;
	}

	static float ElasticOut(float t, float b, float c, float d)
	{
		if (t <= 0) return b;
		if ((t /= d) >= 1) return b + c;
		float p = d * 0.3f, s = p / 4;
		return c * (float)System.Math.Pow(2, -10 * t) * (float)System.Math.Sin((t * d - s) * (2 * System.Math.PI) / p) + c + b;
	}

	GameObject subject;
	Vector3 start, dest;
	Interpolator interp;
	float duration, delay, elapsed;
	bool started;
	CompletionDelegate del;

	protected abstract Vector3 Get(Transform t);
	protected abstract void Set(Transform t, Vector3 v);

	protected void Begin(GameObject sub, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate del)
	{
		subject = sub;
		this.dest = dest;
		this.interp = interp;
		duration = dur;
		this.delay = delay;
		this.del = del;
		EZAnimator.Add(this);
	}

	internal bool SameAs(EZAnimation other) { return GetType() == other.GetType() && subject == other.subject; }

	internal bool Step(float dt)
	{
		if (subject == null) return true;
		elapsed += dt;
		if (elapsed < delay - 0.0001f) return false;
		if (!started)
		{
			started = true;
			start = Get(subject.transform);
		}
		float t = elapsed - delay;
		if (t < duration - 0.0001f)
		{
			Vector3 d = dest - start;
			Set(subject.transform, new Vector3(interp(t, start.x, d.x, duration), interp(t, start.y, d.y, duration), interp(t, start.z, d.z, duration)));
			return false;
		}
		Set(subject.transform, dest);
		if (del != null) del(this);
		return true;
	}
}

public class AnimateScale : EZAnimation
{
	/// <summary>
	/// In this stub startDel is never called and mode is never read, whereas EZ GUI calls the start
	/// delegate when the animation begins.
	/// </summary>
	public static void Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay = 0, CompletionDelegate startDel = null, CompletionDelegate del = null)
	{
		new AnimateScale().Begin(sub, dest, interp, dur, delay, del);
	}
	protected override Vector3 Get(Transform t) { return t.localScale; }
	protected override void Set(Transform t, Vector3 v) { t.localScale = v; }
}

public class AnimatePosition : EZAnimation
{
	public static void Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay = 0, CompletionDelegate startDel = null, CompletionDelegate del = null)
	{
		new AnimatePosition().Begin(sub, dest, interp, dur, delay, del);
	}
	protected override Vector3 Get(Transform t) { return t.localPosition; }
	protected override void Set(Transform t, Vector3 v) { t.localPosition = v; }
}

public class AnimateRotation : EZAnimation
{
	public static void Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay = 0, CompletionDelegate startDel = null, CompletionDelegate del = null)
	{
		new AnimateRotation().Begin(sub, dest, interp, dur, delay, del);
	}
	protected override Vector3 Get(Transform t) { return t.localRotation.eulerAngles; }
	protected override void Set(Transform t, Vector3 v) { t.localRotation = Quaternion.Euler(v); }
}

class EZAnimator : MonoBehaviour
{
	static EZAnimator instance;
	List<EZAnimation> anims = new List<EZAnimation>();

	internal static void Add(EZAnimation anim)
	{
		if (instance == null) instance = new GameObject("EZAnimator").AddComponent<EZAnimator>();
		instance.anims.RemoveAll(anim.SameAs);
		instance.anims.Add(anim);
	}

	void Update()
	{
		foreach (EZAnimation anim in anims.ToArray())
			if (anims.Contains(anim) && anim.Step(Time.deltaTime)) anims.Remove(anim);
	}
}
