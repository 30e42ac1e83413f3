// Stand-in for NGUI's event and animation parts: UIEventListener (delegates fired by the OnClick/OnPress
// messages the engine sends), EventDelegate lists, UIPlaySound, UIPlayAnimation, the UITweener base with
// TweenScale, and TypewriterEffect. Time comes from the engine stand-in's frames.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public VoidDelegate onClick;
	public BoolDelegate onPress;

	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

	/// <summary>The object's listener, added when it has none.</summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener l = go.GetComponent<UIEventListener>();
		return l != null ? l : go.AddComponent<UIEventListener>();
	}
}

/// <summary>A callback, or a target component and method name, kept in lists that NGUI components execute.</summary>
public class EventDelegate
{
	public delegate void Callback();
	public MonoBehaviour target;
	public string methodName;
	public bool oneShot;
	Callback mCallback;

	public EventDelegate() { }
	public EventDelegate(Callback call) { Set(call); }

	public bool isValid { get { return mCallback != null || (target != null && !string.IsNullOrEmpty(methodName)); } }

	public void Set(Callback call) { mCallback = call; target = call == null ? null : call.Target as MonoBehaviour; methodName = call == null ? null : call.Method.Name; }

	/// <summary>Calls the callback (or the target's method by name); says whether something was called.</summary>
	public bool Execute()
	{
		if (mCallback != null) { mCallback(); return true; }
		if (target == null || string.IsNullOrEmpty(methodName)) return false;
		MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		if (m == null) { Debug.LogError("EventDelegate: " + target.GetType().Name + " has no method " + methodName); return false; }
		m.Invoke(target, null);
		return true;
	}

	public override bool Equals(object obj)
	{
		if (obj == null) return !isValid;
		Callback c = obj as Callback;
		if (c != null) return mCallback != null ? mCallback.Equals(c) : (target == (c.Target as MonoBehaviour) && methodName == c.Method.Name);
		EventDelegate d = obj as EventDelegate;
		if (d != null) return mCallback != null ? d.mCallback != null && mCallback.Equals(d.mCallback) : target == d.target && methodName == d.methodName;
		return false;
	}
	public override int GetHashCode() { return methodName == null ? 0 : methodName.GetHashCode(); }
	public override string ToString() { return target == null ? (methodName ?? "[delegate]") : target.GetType().Name + "/" + methodName; }

	/// <summary>Executes each entry in order; one-shot entries are removed after they run.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count;)
		{
			EventDelegate d = list[i];
			if (d != null)
			{
				d.Execute();
				if (i >= list.Count) break;
				if (list[i] != d) continue;
				if (d.oneShot) { list.RemoveAt(i); continue; }
			}
			++i;
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }
	/// <summary>Adds the callback unless the list already has it; returns its entry.</summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		foreach (EventDelegate d in list) if (d != null && d.Equals(callback)) return d;
		EventDelegate n = new EventDelegate(callback) { oneShot = oneShot };
		list.Add(n);
		return n;
	}
}

/// <summary>Plays its clip through NGUITools.PlaySound when the trigger happens and it is enabled.</summary>
public class UIPlaySound : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, Custom, OnEnable, OnDisable }
	public AudioClip audioClip;
	public Trigger trigger = Trigger.OnClick;
	public float volume = 1f, pitch = 1f;

	bool canPlay { get { return enabled && gameObject.activeInHierarchy; } }
	void OnEnable() { if (trigger == Trigger.OnEnable) Play(); }
	void OnDisable() { if (trigger == Trigger.OnDisable) NGUITools.PlaySound(audioClip, volume, pitch); }
	void OnPress(bool isPressed) { if (trigger == (isPressed ? Trigger.OnPress : Trigger.OnRelease) && canPlay) Play(); }
	void OnClick() { if (trigger == Trigger.OnClick && canPlay) Play(); }
	public void Play() { NGUITools.PlaySound(audioClip, volume, pitch); }
}

/// <summary>
/// Plays a clip on the target Animation (or a state on the Animator) when clicked, then executes onFinished
/// when the clip's length has passed (the engine stand-in has no clip data, so an unknown clip ends on the next frame).
/// </summary>
public class UIPlayAnimation : MonoBehaviour
{
	public enum Trigger { OnClick, OnHover, OnPress, OnActivate, OnDoubleClick }
	public Animation target;
	public Animator animator;
	public string clipName;
	public Trigger trigger = Trigger.OnClick;
	public bool disableWhenFinished;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	bool mPlaying;
	float mEnd;

	void Awake() { if (target == null && animator == null) { target = GetComponentInChildren<Animation>(); if (target == null) animator = GetComponentInChildren<Animator>(); } }
	void OnClick() { if (trigger == Trigger.OnClick && enabled) Play(true); }
	void OnPress(bool isPressed) { if (trigger == Trigger.OnPress && enabled) Play(isPressed); }

	public void Play(bool forward)
	{
		float length = 0f;
		if (target != null)
		{
			if (string.IsNullOrEmpty(clipName)) target.Play(); else target.Play(clipName);
			AnimationClip c = target.clip;
			if (c != null && (string.IsNullOrEmpty(clipName) || c.name == clipName)) length = c.length;
		}
		else if (animator != null && !string.IsNullOrEmpty(clipName)) animator.Play(clipName);
		mPlaying = true;
		mEnd = Time.time + length;
	}

	void Update()
	{
		if (!mPlaying || Time.time < mEnd) return;
		mPlaying = false;
		if (target != null) target.Stop();
		if (disableWhenFinished && target != null) target.gameObject.SetActive(false);
		EventDelegate.Execute(onFinished);
	}
}

/// <summary>NGUI's tween base: after `delay`, moves a factor from 0 to 1 over `duration` and samples the tween each frame.</summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
	public enum Style { Once, Loop, PingPong }
	public static UITweener current;
	public Method method = Method.Linear;
	public Style style = Style.Once;
	public bool ignoreTimeScale = true;
	public float delay, duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	public GameObject eventReceiver;
	public string callWhenFinished;
	bool mStarted;
	float mStartTime, mDuration, mAmountPerDelta = 1000f, mFactor;

	public float amountPerDelta
	{
		get
		{
			if (mDuration != duration) { mDuration = duration; mAmountPerDelta = Mathf.Abs(duration > 0f ? 1f / duration : 1000f) * (mAmountPerDelta < 0f ? -1f : 1f); }
			return mAmountPerDelta;
		}
	}

	protected virtual void Start() { Update(); }

	void Update()
	{
		float delta = ignoreTimeScale ? Time.step : Time.deltaTime;
		float time = ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
		if (!mStarted) { mStarted = true; mStartTime = time + delay; }
		if (time < mStartTime) return;
		mFactor += amountPerDelta * delta;
		if (style == Style.Loop) { if (mFactor > 1f) mFactor -= Mathf.FloorToInt(mFactor); }
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.FloorToInt(mFactor)); mAmountPerDelta = -mAmountPerDelta; }
			else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.FloorToInt(mFactor); mAmountPerDelta = -mAmountPerDelta; }
		}
		if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			if (current != this)
			{
				UITweener before = current;
				current = this;
				List<EventDelegate> list = new List<EventDelegate>(onFinished);
				EventDelegate.Execute(list);
				foreach (EventDelegate d in onFinished.ToArray()) if (d.oneShot) onFinished.Remove(d);
				if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
				current = before;
			}
		}
		else Sample(mFactor, false);
	}

	/// <summary>Applies the eased factor to the tweened value.</summary>
	public void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		if (method == Method.EaseIn) val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
		else if (method == Method.EaseOut) val = Mathf.Sin(0.5f * Mathf.PI * val);
		else if (method == Method.EaseInOut) val = val - Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI);
		OnUpdate(val, isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	public bool updateTable;
	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }
	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = from * (1f - factor) + to * factor;
		if (updateTable) { UITable t = NGUITools.FindInParents<UITable>(gameObject); if (t != null) t.repositionNow = true; }
	}
}

/// <summary>Reveals the label's text charsPerSecond characters a second, then executes onFinished.</summary>
public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	UILabel mLabel;
	string mFullText = "";
	int mCurrentOffset;
	float mNextChar;
	bool mReset = true, mActive;

	public bool isActive { get { return mActive; } }

	void OnEnable() { mReset = true; mActive = true; }

	/// <summary>Starts again from the first character of the label's current text.</summary>
	public void ResetToBeginning()
	{
		Finish();
		mReset = true;
		mActive = true;
		mNextChar = 0f;
		mCurrentOffset = 0;
		Update();
	}

	/// <summary>Shows the whole text at once and ends.</summary>
	public void Finish()
	{
		if (!mActive) return;
		mActive = false;
		if (!mReset) { mCurrentOffset = mFullText.Length; mLabel.text = mFullText; }
		EventDelegate.Execute(onFinished);
	}

	void Update()
	{
		if (!mActive) return;
		if (mReset)
		{
			mCurrentOffset = 0;
			mReset = false;
			mLabel = GetComponent<UILabel>();
			mFullText = mLabel == null ? "" : mLabel.text;
			mNextChar = Time.realtimeSinceStartup;
		}
		if (mLabel == null) { mActive = false; return; }
		while (mCurrentOffset < mFullText.Length && mNextChar <= Time.realtimeSinceStartup)
		{
			mCurrentOffset++;
			mNextChar += 1f / Mathf.Max(1, charsPerSecond);
		}
		mLabel.text = mFullText.Substring(0, mCurrentOffset);
		if (mCurrentOffset >= mFullText.Length)
		{
			mLabel.text = mFullText;
			mActive = false;
			EventDelegate.Execute(onFinished);
		}
	}
}
