// Stand-in for the NGUI widget kit, which can't be had here: widgets that hold an alpha or a text, and
// tweens that move on with the engine stand-in's frames. Nothing is drawn; the example prints the widgets.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget { }

public class UIButton : MonoBehaviour { }

public class UIToggle : MonoBehaviour { }

public class EventDelegate
{
	public delegate void Callback();
	readonly Callback callback;

	public EventDelegate(Callback callback) { this.callback = callback; }

	/// <summary>Replaces what the list held with the one callback.</summary>
	public static void Set(List<EventDelegate> list, Callback callback)
	{
		list.Clear();
		list.Add(new EventDelegate(callback));
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.callback();
	}
}

/// <summary>Moves its factor from 0 to 1 over duration seconds while enabled, then disables itself and runs onFinished.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor;

	/// <summary>Reuses the object's tween of that type or adds one, and plays it from the start.</summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.factor = 0f;
		tween.enabled = true;
		return tween;
	}

	public void ResetToBeginning()
	{
		factor = 0f;
		OnUpdate(factor);
	}

	public void PlayForward() { enabled = true; }

	void Update()
	{
		factor = Math.Min(1f, factor + Time.deltaTime / duration);
		OnUpdate(factor);
		if (factor < 1f) return;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void OnUpdate(float factor) { GetComponent<UIWidget>().alpha = from + (to - from) * factor; }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenVolume : UITweener
{
	public float from = 1f, to = 1f;
	protected override void OnUpdate(float factor) { GetComponent<AudioSource>().volume = from + (to - from) * factor; }
}
