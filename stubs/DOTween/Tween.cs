// Stand-in for DOTween's tweens (DG.Tweening.Tween, Tweener, Sequence) and its easing equations: a tween
// moves along its own time, loop by loop (Restart or Yoyo); a Tweener reads its start value when it first
// plays and writes the eased value; a Sequence times the tweens and callbacks nested in it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public abstract class Tween
	{
		internal float duration;
		internal int loops = 1;
		internal LoopType loopType = LoopType.Restart;
		internal Ease ease;
		internal bool relative;
		internal TweenCallback onComplete;
		internal Sequence parent;
		internal bool playing = true;
		internal bool killed;
		internal bool started;
		internal bool rendered;
		internal float position;
		internal bool independent;
		internal int createdFrame;

		internal Tween(Ease defaultEase)
		{
			ease = defaultEase;
			TweenManager.Add(this);
		}

		internal bool Dead { get { return killed || (parent != null && parent.Dead); } }

		// All the loops; a tween that loops for ever plays once when nested in a sequence.
		internal float FullDuration
		{
			get
			{
				if (duration <= 0f) return 0f;
				if (loops < 0) return parent == null ? float.PositiveInfinity : duration;
				return duration * loops;
			}
		}

		int LoopAt(float time)
		{
			if (duration <= 0f) return 0;
			int last = loops < 0 ? (parent == null ? int.MaxValue : 0) : loops - 1;
			double i = Math.Floor(time / duration);
			return i >= last ? last : (int)i;
		}

		float Local(float time, int loop) { return Mathf.Clamp(time - loop * duration, 0f, Mathf.Max(duration, 0f)); }

		// The place within one pass; Yoyo plays every second pass backwards.
		float Visible(int loop, float local) { return loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - local : local; }

		// Moves to a time from the beginning, through every loop on the way; OnComplete when the end is reached.
		internal void Goto(float to)
		{
			if (Dead) return;
			if (!started)
			{
				started = true;
				Startup();
				if (Dead) return;
			}
			float full = FullDuration;
			to = Mathf.Clamp(to, 0f, full);
			if (rendered && to == position) return;
			float from = position;
			bool first = !rendered;
			rendered = true;
			position = to;
			int a = LoopAt(from), b = LoopAt(to);
			if (to >= from)
			{
				for (int i = a; i <= b; i++)
				{
					if (i != a) BeginLoop();
					if (Dead) return;
					float s = i == a ? Local(from, i) : 0f;
					float e = i == b ? Local(to, i) : duration;
					Render(Visible(i, s), Visible(i, e), first || i != a);
					if (Dead) return;
				}
			}
			else
			{
				Render(Visible(a, Local(from, a)), Visible(b, Local(to, b)), false);
				if (Dead) return;
			}
			if (to >= full && (from < full || first) && onComplete != null) onComplete();
		}

		internal void Advance(float dt)
		{
			Goto(position + dt);
			if (!killed && position >= FullDuration) killed = true;
		}

		// Kill(true) first jumps to the end, as DOTween's Complete does.
		internal void DoKill(bool complete)
		{
			if (killed) return;
			if (complete && parent == null && loops >= 0)
			{
				try
				{
					Goto(FullDuration);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
			killed = true;
		}

		internal abstract void Startup();

		internal abstract void BeginLoop();

		// Shows the place "to" within one pass, coming from "from"; fresh at the start of a pass.
		internal abstract void Render(float from, float to, bool fresh);
	}

	public sealed class Tweener : Tween
	{
		readonly UnityEngine.Object target;
		readonly Func<Vector3> getter;
		readonly Action<Vector3> setter;
		readonly Vector3 givenValue;
		Vector3 startValue;
		Vector3 endValue;
		bool valuesSet;
		internal bool shortestRotation;
		internal bool snapping;

		internal Tweener(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) : base(Ease.OutQuad)
		{
			this.target = target;
			this.getter = getter;
			this.setter = setter;
			givenValue = endValue;
			this.duration = duration;
		}

		// A single float tweened through the x of a Vector3.
		internal static Tweener Float(UnityEngine.Object target, Func<float> get, Action<float> set, float endValue, float duration, bool snapping)
		{
			Tweener t = new Tweener(target, () => new Vector3(get(), 0f, 0f), v => set(v.x), new Vector3(endValue, 0f, 0f), duration);
			t.snapping = snapping;
			return t;
		}

		// A destroyed target compares equal to null through UnityEngine.Object's operator.
		bool TargetGone { get { return (object)target != null && target == null; } }

		void SetValues(bool from)
		{
			Vector3 current = getter();
			Vector3 other = relative ? current + givenValue : givenValue;
			startValue = from ? other : current;
			endValue = from ? current : other;
			if (shortestRotation && !relative)
				endValue = startValue + new Vector3(DeltaAngle(startValue.x, endValue.x), DeltaAngle(startValue.y, endValue.y), DeltaAngle(startValue.z, endValue.z));
			valuesSet = true;
		}

		static float DeltaAngle(float from, float to)
		{
			float d = (to - from) % 360f;
			if (d > 180f) d -= 360f;
			if (d < -180f) d += 360f;
			return d;
		}

		// From(): the target jumps to the given value now and tweens back to where it was.
		internal void MakeFrom()
		{
			if (valuesSet || killed || TargetGone) return;
			try
			{
				SetValues(true);
				Write(startValue);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				killed = true;
			}
		}

		void Write(Vector3 v)
		{
			if (snapping) v = new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
			setter(v);
		}

		internal override void Startup()
		{
			if (TargetGone) killed = true;
			else if (!valuesSet) SetValues(false);
		}

		internal override void BeginLoop() { }

		internal override void Render(float from, float to, bool fresh)
		{
			if (TargetGone)
			{
				killed = true;
				return;
			}
			float t = duration > 0f ? Easing.Evaluate(ease, to / duration) : 1f;
			Write(startValue + (endValue - startValue) * t);
		}
	}

	public sealed class Sequence : Tween
	{
		class Item
		{
			internal float at;
			internal Tween tween;
			internal TweenCallback callback;
		}

		readonly List<Item> items = new List<Item>();
		float lastTweenAt;

		internal Sequence() : base(Ease.Linear) { }

		// A nested tween no longer plays on its own: the sequence moves it.
		internal void Nest(Tween t, float at)
		{
			if (t == null || t == this || t.parent != null || t.killed) return;
			t.parent = this;
			items.Add(new Item { at = at, tween = t });
			lastTweenAt = at;
			duration = Math.Max(duration, at + t.FullDuration);
		}

		internal void AddCallback(float at, TweenCallback callback)
		{
			if (callback != null) items.Add(new Item { at = at, callback = callback });
		}

		internal void AddInterval(float interval) { duration += interval; }

		internal float LastTweenAt { get { return lastTweenAt; } }

		internal void Prepend(float interval)
		{
			foreach (Item item in items) item.at += interval;
			lastTweenAt += interval;
			duration += interval;
		}

		internal override void Startup() { }

		// Restart loops rewind the nested tweens, last first, so the first one's start value wins.
		internal override void BeginLoop()
		{
			if (loopType != LoopType.Restart) return;
			for (int i = items.Count - 1; i >= 0 && !Dead; i--)
			{
				Tween t = items[i].tween;
				if (t != null && t.started) t.Goto(0f);
			}
		}

		internal override void Render(float from, float to, bool fresh)
		{
			if (ease != Ease.Linear && duration > 0f)
			{
				from = duration * Mathf.Clamp01(Easing.Evaluate(ease, from / duration));
				to = duration * Mathf.Clamp01(Easing.Evaluate(ease, to / duration));
			}
			if (to >= from)
			{
				int count = items.Count;
				for (int i = 0; i < count && !Dead; i++)
				{
					Item item = items[i];
					if (item.tween != null) Move(item, to);
					else if ((item.at > from || (fresh && item.at == from)) && item.at <= to) item.callback();
				}
			}
			else
			{
				for (int i = items.Count - 1; i >= 0 && !Dead; i--)
					if (items[i].tween != null) Move(items[i], to);
			}
		}

		static void Move(Item item, float time)
		{
			Tween t = item.tween;
			if (t.killed || (!t.started && time < item.at)) return;
			t.Goto(time - item.at);
		}
	}

	// The standard easing equations, from a fraction of the time to a fraction of the change.
	static class Easing
	{
		internal static float Evaluate(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.InSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
				case Ease.InOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1f) / 2f;
				case Ease.InQuad: return t * t;
				case Ease.OutQuad: return t * (2f - t);
				case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - Mathf.Pow(-2f * t + 2f, 2f) / 2f;
				case Ease.InCubic: return t * t * t;
				case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - Mathf.Pow(-2f * t + 2f, 3f) / 2f;
				case Ease.OutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
				case Ease.InCirc: return 1f - Mathf.Sqrt(Mathf.Max(0f, 1f - t * t));
				case Ease.OutCirc: return Mathf.Sqrt(Mathf.Max(0f, 1f - (t - 1f) * (t - 1f)));
				case Ease.OutBack:
				{
					const float s = 1.70158f;
					float u = t - 1f;
					return 1f + (s + 1f) * u * u * u + s * u * u;
				}
				case Ease.OutElastic:
					if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
					return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t * 10f - 0.75f) * (2f * Mathf.PI / 3f)) + 1f;
				case Ease.OutBounce: return Bounce(t);
				default: return t;
			}
		}

		static float Bounce(float t)
		{
			const float n = 7.5625f;
			const float d = 2.75f;
			if (t < 1f / d) return n * t * t;
			if (t < 2f / d)
			{
				t -= 1.5f / d;
				return n * t * t + 0.75f;
			}
			if (t < 2.5f / d)
			{
				t -= 2.25f / d;
				return n * t * t + 0.9375f;
			}
			t -= 2.625f / d;
			return n * t * t + 0.984375f;
		}
	}
}
