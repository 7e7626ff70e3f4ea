// Stand-in for DOTween (DG.Tweening): the DOTween entry class (Init, Sequence, To, ToAlpha), the enums and
// delegates the scripts name, and the manager that advances every playing tween once a frame from the
// engine's loop, in safe mode (a failing callback or setter is logged and its tween killed).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear, InSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, InOutCubic, OutExpo, InCirc, OutCirc, OutBack, OutElastic, OutBounce }

	public enum LoopType { Restart, Yoyo }

	public enum RotateMode { Fast }

	public enum LogBehaviour { ErrorsOnly }

	public delegate void TweenCallback();

	public delegate T DOGetter<out T>();

	public delegate void DOSetter<in T>(T value);

	public interface IDOTweenInit { }

	public static class DOTween
	{
		// Tweens made while this is true run on unscaled time.
		public static bool defaultTimeScaleIndependent;

		class Settings : IDOTweenInit { }

		// Accepted: the stand-in always runs in safe mode, recycles nothing and logs only errors.
		public static IDOTweenInit Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
		{
			TweenManager.Start();
			return new Settings();
		}

		public static Sequence Sequence()
		{
			return new Sequence();
		}

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Tweener.Float(null, () => getter(), x => setter(x), endValue, duration, false);
		}

		public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return new Tweener(null, () => getter(), v => setter(v), endValue, duration);
		}

		// Tweens only the alpha of the colour; the other channels are read again on every write.
		public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
		{
			return Tweener.Float(null, () => getter().a, a =>
			{
				Color c = getter();
				c.a = a;
				setter(c);
			}, endValue, duration, false);
		}
	}

	// Keeps the tweens that play on their own (not nested in a sequence) and advances them each frame.
	static class TweenManager
	{
		static readonly List<Tween> active = new List<Tween>();

		static TweenManager()
		{
			Engine.TweenUpdate += Update;
			Engine.Resetting += Clear;
		}

		internal static void Start() { }

		internal static void Add(Tween t)
		{
			t.createdFrame = Time.frameCount;
			t.independent = DOTween.defaultTimeScaleIndependent;
			active.Add(t);
		}

		static void Update(float scaled, float unscaled)
		{
			foreach (Tween t in active.ToArray())
			{
				// A tween made during this frame first moves on the next one.
				if (t.killed || t.parent != null || !t.playing || t.createdFrame == Time.frameCount) continue;
				try
				{
					t.Advance(t.independent ? unscaled : scaled);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					t.killed = true;
				}
			}
			active.RemoveAll(t => t.killed || t.parent != null);
		}

		static void Clear()
		{
			foreach (Tween t in active) t.killed = true;
			active.Clear();
		}
	}
}

// Namespaces the scripts only name in using lines; C# needs a type in each for the line to compile.
namespace DG.Tweening.Plugins
{
	static class NamespaceMarker { }
}

namespace DG.Tweening.Core.Easing
{
	static class NamespaceMarker { }
}
