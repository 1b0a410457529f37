/*
 * Runs timed tweens and delays on GUI controls. Each call adds a job to a runner component that is
 * created the first time one is needed. Every frame the runner's Update steps each job with the
 * elapsed time and removes it once done. Show, Hide and SetOpacity take effect at once and need no
 * runner.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Bitverse.Unity.Gui;

// tweens and timers on controls; the runner is created in each scene on first use
public class JQ : MonoBehaviour
{
	private static JQ _runner;
	private List<Func<bool>> _jobs = new List<Func<bool>>();
	
	void Update()
	{
		// Goes over a copy of the list, so a job or callback that starts another tween can add to
		// _jobs while this loop runs.
		foreach(var job in _jobs.ToArray())
		{
			if(job()) { _jobs.Remove(job); }
		}
	}
	
	void OnDestroy()
	{
		// Clears the static reference when this runner is destroyed, so the next Run creates a new
		// one.
		if(_runner == this) { _runner = null; }
	}
	
	static void Run(BitControl c, float time, Action<float> step, Action<BitControl> callBack)
	{
		if(_runner == null) { _runner = new GameObject("jq").AddComponent<JQ>(); }
		
		float t = 0;
		// The tween is set to its start value straight away, before the first Update.
		if(step != null) { step(0); }
		
		_runner._jobs.Add(delegate
		{
			t += Time.deltaTime;
			// k is the fraction of time elapsed, capped at 1, and a time of 0 or less finishes on
			// the first update. For example, with time 0.5 and 0.2 s frames, k goes 0.4, 0.8, then
			// 1, and the callback runs on that third frame.
			float k = time > 0 ? Math.Min(t / time, 1) : 1;
			if(step != null) { step(k); }
			if(k < 1) { return false; }
			if(callBack != null) { callBack(c); }
			return true;
		});
	}
	
	public static void Show(BitControl c)
	{
		c.Visible = true;
	}
	
	public static void Hide(BitControl c)
	{
		c.Visible = false;
	}
	
	public static void Fade(BitControl c, float to, float time)
	{
		Fade(c, c.Color.a, to, time);
	}
	
	public static void Fade(BitControl c, float from, float to, float time)
	{
		// The control is shown before a fade-in, but a fade to 0 does not hide it.
		if(to > 0) { Show(c); }
		// Only the control's own alpha changes; children are left as they are.
		Run(c, time, k => SetOpacity(c, from + (to - from) * k, false), null);
	}
	
	public static void Scale(BitControl c, float to, float time)
	{
		Scale(c, c.Scale, to, time);
	}
	
	public static void Scale(BitControl c, float from, float to, float time, Action<BitControl> callBack = null)
	{
		Run(c, time, k => c.Scale = from + (to - from) * k, callBack);
	}
	
	public static void Rotate(BitControl c, float angle, float time)
	{
		// The angle is added to the rotation the control has when the call is made.
		float from = c.Rotation;
		Run(c, time, k => c.Rotation = from + angle * k, null);
	}
	
	public static void Popup(BitControl c, float time)
	{
		Show(c);
		// Shows the control first, then scales it up from 0 to 1.
		Scale(c, 0, 1, time);
	}
	
	public static void Trigger(float delay, Action<BitControl> callBack, BitControl c)
	{
		// With no step, this only waits delay seconds and then calls callBack with c.
		Run(c, delay, null, callBack);
	}
	
	public static void SetOpacity(BitControl c, float value, bool children)
	{
		Color color = c.Color;
		color.a = value;
		c.SetColor(color);
		
		if(children)
		{
			foreach(var itm in c.Controls) { SetOpacity(itm, value, true); }
		}
	}
	
	public static void SetPosition(BitControl c, string axis, float value)
	{
		// "x" sets X, and any other string sets Y.
		c.Location = axis == "x" ? new Point(value, c.Location.Y) : new Point(c.Location.X, value);
	}
}
