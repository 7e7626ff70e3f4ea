// Stand-in for DOTween's extension methods (DG.Tweening): the shortcuts that make tweens of Transform,
// Rigidbody and AudioSource (ShortcutExtensions) and of UI Image and Text (ShortcutExtensions46), the
// controls (TweenExtensions) and the settings and sequence building (TweenSettingsExtensions). All are
// safe on a null tween.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			Tweener t = new Tweener(target, () => target.position, v => target.position = v, endValue, duration);
			t.snapping = snapping;
			return t;
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Tweener.Float(target, () => target.position.x, x =>
			{
				Vector3 p = target.position;
				p.x = x;
				target.position = p;
			}, endValue, duration, snapping);
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Tweener.Float(target, () => target.position.y, y =>
			{
				Vector3 p = target.position;
				p.y = y;
				target.position = p;
			}, endValue, duration, snapping);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Tweener.Float(target, () => target.localPosition.x, x => target.localPosition.x = x, endValue, duration, snapping);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Tweener.Float(target, () => target.localPosition.y, y => target.localPosition.y = y, endValue, duration, snapping);
		}

		// Fast: each Euler angle turns the shortest way to its end.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			Tweener t = new Tweener(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration);
			t.shortestRotation = mode == RotateMode.Fast;
			return t;
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		}

		public static Tweener DOScaleX(this Transform target, float endValue, float duration)
		{
			return Tweener.Float(target, () => target.localScale.x, x => target.localScale.x = x, endValue, duration, false);
		}

		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
		{
			return Tweener.Float(target, () => target.localScale.y, y => target.localScale.y = y, endValue, duration, false);
		}

		public static Tweener DOMoveX(this Rigidbody target, float endValue, float duration, bool snapping = false)
		{
			return Tweener.Float(target, () => target.position.x, x =>
			{
				Vector3 p = target.position;
				p.x = x;
				target.position = p;
			}, endValue, duration, snapping);
		}

		public static Tweener DOMoveZ(this Rigidbody target, float endValue, float duration, bool snapping = false)
		{
			return Tweener.Float(target, () => target.position.z, z =>
			{
				Vector3 p = target.position;
				p.z = z;
				target.position = p;
			}, endValue, duration, snapping);
		}

		public static Tweener DOFade(this AudioSource target, float endValue, float duration)
		{
			return Tweener.Float(target, () => target.volume, v => target.volume = v, endValue, duration, false);
		}
	}

	public static class ShortcutExtensions46
	{
		public static Tweener DOFade(this Image target, float endValue, float duration) { return Fade(target, endValue, duration); }

		public static Tweener DOFade(this Text target, float endValue, float duration) { return Fade(target, endValue, duration); }

		// The alpha of the graphic's colour.
		static Tweener Fade(Graphic target, float endValue, float duration)
		{
			return Tweener.Float(target, () => target.color.a, a =>
			{
				Color c = target.color;
				c.a = a;
				target.color = c;
			}, endValue, duration, false);
		}
	}

	public static class TweenExtensions
	{
		// Kill(true) completes the tween first: end value and OnComplete. A killed tween never calls back.
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t != null) t.DoKill(complete);
		}

		public static T Play<T>(this T t) where T : Tween
		{
			if (t != null && !t.killed) t.playing = true;
			return t;
		}

		public static T Pause<T>(this T t) where T : Tween
		{
			if (t != null && !t.killed) t.playing = false;
			return t;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static Sequence Append(this Sequence s, Tween t)
		{
			if (s != null) s.Nest(t, s.duration);
			return s;
		}

		// With the last tween added (appended, joined or inserted).
		public static Sequence Join(this Sequence s, Tween t)
		{
			if (s != null) s.Nest(t, s.LastTweenAt);
			return s;
		}

		public static Sequence Insert(this Sequence s, float atPosition, Tween t)
		{
			if (s != null) s.Nest(t, atPosition);
			return s;
		}

		public static Sequence AppendInterval(this Sequence s, float interval)
		{
			if (s != null) s.AddInterval(interval);
			return s;
		}

		// Shifts everything already in the sequence later.
		public static Sequence PrependInterval(this Sequence s, float interval)
		{
			if (s != null) s.Prepend(interval);
			return s;
		}

		public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
		{
			if (s != null) s.AddCallback(s.duration, callback);
			return s;
		}

		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			if (t != null) t.ease = ease;
			return t;
		}

		// -1 loops for ever; the loop type stays as it was (Restart unless set).
		public static T SetLoops<T>(this T t, int loops) where T : Tween
		{
			if (t != null && t.parent == null && !t.started) t.loops = loops < 0 ? -1 : Mathf.Max(loops, 1);
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			if (t != null && t.parent == null && !t.started) t.loopType = loopType;
			return SetLoops(t, loops);
		}

		// The end value is taken as an offset from the start value.
		public static T SetRelative<T>(this T t) where T : Tween
		{
			if (t != null) t.relative = true;
			return t;
		}

		public static Tweener From(this Tweener t)
		{
			if (t != null) t.MakeFrom();
			return t;
		}

		// Called once, after the last loop; a later call replaces the earlier callback.
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null) t.onComplete = action;
			return t;
		}
	}
}
