// Stand-in for the iTween tweening plug-in: move, scale, fade and value tweens run as components over the frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad, easeOutExpo }

	private enum Kind { Move, Scale, Fade, Value }

	private Kind mKind;
	private Hashtable mArgs;
	private float mTime, mDelay, mElapsed;
	private EaseType mEase;
	private bool mRelative, mStarted, mStopped;
	private Vector3 mFrom, mTo;
	private float mValueFrom, mValueTo;
	private SpriteRenderer[] mRenderers;
	private float[] mAlphaFrom;

	public static Hashtable Hash(params object[] iArgs)
	{
		Hashtable ht = new Hashtable();
		for (int i = 0; i + 1 < iArgs.Length; i += 2) { ht[iArgs[i]] = iArgs[i + 1]; }
		return ht;
	}

	public static void MoveTo(GameObject iTarget, Hashtable iArgs) { launch(iTarget, Kind.Move, iArgs); }
	public static void MoveBy(GameObject iTarget, Hashtable iArgs) { launch(iTarget, Kind.Move, iArgs).mRelative = true; }
	public static void ScaleTo(GameObject iTarget, Hashtable iArgs) { launch(iTarget, Kind.Scale, iArgs); }
	public static void ScaleTo(GameObject iTarget, Vector3 iScale, float iTime)
	{
		launch(iTarget, Kind.Scale, Hash("x", iScale.x, "y", iScale.y, "z", iScale.z, "time", iTime));
	}
	public static void FadeTo(GameObject iTarget, Hashtable iArgs) { launch(iTarget, Kind.Fade, iArgs); }
	public static void FadeTo(GameObject iTarget, float iAlpha, float iTime) { launch(iTarget, Kind.Fade, Hash("alpha", iAlpha, "time", iTime)); }
	public static void ValueTo(GameObject iTarget, Hashtable iArgs) { launch(iTarget, Kind.Value, iArgs); }

	/// <summary>Called every frame: moves the scale the frame's share of the way, reaching the target after "time" seconds.</summary>
	public static void ScaleUpdate(GameObject iTarget, Hashtable iArgs)
	{
		Transform t = iTarget.transform;
		Vector3 target = axes(iArgs, t.localScale);
		float time = number(iArgs, "time", 1f);
		float step = time > 0f ? Math.Min(1f, Time.deltaTime / time) : 1f;
		t.localScale = t.localScale + (target - t.localScale) * step;
	}

	public static void Stop(GameObject iTarget)
	{
		foreach (iTween tween in iTarget.GetComponents<iTween>()) { tween.halt(); }
	}

	private static iTween launch(GameObject iTarget, Kind iKind, Hashtable iArgs)
	{
		// A new move, scale or fade replaces the running one of its kind; value tweens run side by side.
		if (iKind != Kind.Value) {
			foreach (iTween old in iTarget.GetComponents<iTween>()) {
				if (old.mKind == iKind && !old.mStopped) { old.halt(); }
			}
		}
		iTween tween = iTarget.AddComponent<iTween>();
		tween.mKind = iKind;
		// Only time, delay, easetype, x, y, z, alpha, from, to, onupdate, oncomplete and the two
		// target keys are read. Real iTween also honours keys such as position, islocal, looptype,
		// onstart and ignoretimescale, which have no effect here.
		tween.mArgs = iArgs;
		tween.mTime = number(iArgs, "time", 1f);
		tween.mDelay = number(iArgs, "delay", 0f);
		// Without an easetype, iTween eases out exponentially.
		tween.mEase = iArgs.ContainsKey("easetype") ? (EaseType)iArgs["easetype"] : EaseType.easeOutExpo;
		return tween;
	}

	private static float number(Hashtable iArgs, string iKey, float iDefault)
	{
		return iArgs.ContainsKey(iKey) ? Convert.ToSingle(iArgs[iKey]) : iDefault;
	}

	private static Vector3 axes(Hashtable iArgs, Vector3 iKeep)
	{
		return new Vector3(number(iArgs, "x", iKeep.x), number(iArgs, "y", iKeep.y), number(iArgs, "z", iKeep.z));
	}

	private void halt()
	{
		mStopped = true;
		Destroy(this);
	}

	private void begin()
	{
		mStarted = true;
		Transform t = transform;
		switch (mKind) {
			case Kind.Move:
				mFrom = t.position;
				mTo = mRelative ? mFrom + axes(mArgs, Vector3.zero) : axes(mArgs, mFrom);
				break;
			case Kind.Scale:
				mFrom = t.localScale;
				mTo = axes(mArgs, mFrom);
				break;
			case Kind.Fade:
				mRenderers = GetComponentsInChildren<SpriteRenderer>(true);
				mAlphaFrom = new float[mRenderers.Length];
				for (int i = 0; i < mRenderers.Length; i++) { mAlphaFrom[i] = mRenderers[i].color.a; }
				mValueTo = number(mArgs, "alpha", 0f);
				break;
			case Kind.Value:
				// Only numbers work here, since Convert.ToSingle throws for other values, while
				// real iTween's ValueTo also tweens values such as Vector3 and Color.
				mValueFrom = number(mArgs, "from", 0f);
				mValueTo = number(mArgs, "to", 0f);
				break;
		}
	}

	private float ease(float iT)
	{
		switch (mEase) {
			case EaseType.easeOutQuad: return 1f - (1f - iT) * (1f - iT);
			case EaseType.easeOutExpo: return iT >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * iT);
			default: return iT;
		}
	}

	private void apply(float iK)
	{
		switch (mKind) {
			case Kind.Move: transform.position = mFrom + (mTo - mFrom) * iK; break;
			case Kind.Scale: transform.localScale = mFrom + (mTo - mFrom) * iK; break;
			case Kind.Fade:
				for (int i = 0; i < mRenderers.Length; i++) {
					Color c = mRenderers[i].color;
					c.a = mAlphaFrom[i] + (mValueTo - mAlphaFrom[i]) * iK;
					mRenderers[i].color = c;
				}
				break;
			case Kind.Value:
				send("onupdate", gameObject, mValueFrom + (mValueTo - mValueFrom) * iK);
				break;
		}
	}

	private void send(string iKey, GameObject iDefaultTarget, object iValue)
	{
		string method = mArgs[iKey] as string;
		if (string.IsNullOrEmpty(method)) { return; }
		GameObject target = mArgs[iKey + "target"] as GameObject ?? iDefaultTarget;
		if (target) { target.SendMessage(method, iValue, SendMessageOptions.DontRequireReceiver); }
	}

	private void Update()
	{
		if (mStopped) { return; }
		mElapsed += Time.deltaTime;
		if (mElapsed < mDelay) { return; }
		if (!mStarted) { begin(); }
		float t = mTime > 0f ? Math.Min(1f, (mElapsed - mDelay) / mTime) : 1f;
		apply(t >= 1f ? 1f : ease(t));
		if (t < 1f) { return; }
		halt();
		// The message always carries null; real iTween passes the "oncompleteparams" value, which
		// is ignored here.
		send("oncomplete", gameObject, null);
	}
}
