// Stand-in for the DOTween library (DG.Tweening): linear tweens of a Transform's position,
// rotation and scale, advanced by the engine stand-in's frame step.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public class Tween
	{
		internal float duration;
		internal float elapsed;
		internal bool killed;
		internal TweenCallback onComplete;

		internal virtual void Apply(float t)
		{
		}

		internal float Remaining()
		{
			return killed ? 0f : duration - elapsed;
		}
	}

	public sealed class Tweener : Tween
	{
		readonly Transform target;
		readonly Func<Transform, Vector3> getter;
		readonly Action<Transform, Vector3> setter;
		readonly Vector3 endValue;
		Vector3 startValue;
		bool begun;

		internal Tweener(Transform target, Func<Transform, Vector3> getter, Action<Transform, Vector3> setter, Vector3 endValue, float duration)
		{
			this.target = target;
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			DOTween.tweens.Add(this);
		}

		internal override void Apply(float t)
		{
			if (target == null)
			{
				killed = true;
				return;
			}
			if (!begun)
			{
				begun = true;
				startValue = getter(target);
			}
			// Always linear here, while DOTween's default ease is OutQuad, so values partway
			// through a tween differ from the library's.
			setter(target, Vector3.Lerp(startValue, endValue, t));
		}
	}

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();

		/// <summary>Called by the engine stand-in's frame step.</summary>
		internal static void Update(float seconds)
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (t.killed)
				{
					tweens.Remove(t);
					continue;
				}
				t.elapsed = Math.Min(t.duration, t.elapsed + seconds);
				t.Apply(t.duration <= 0f ? 1f : t.elapsed / t.duration);
				if (t.elapsed >= t.duration && !t.killed)
				{
					t.killed = true;
					tweens.Remove(t);
					if (t.onComplete != null)
					{
						t.onComplete();
					}
				}
			}
		}
	}

	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t == null || t.killed)
			{
				return;
			}
			if (complete)
			{
				t.Apply(1f);
			}
			t.killed = true;
			DOTween.tweens.Remove(t);
			if (complete && t.onComplete != null)
			{
				t.onComplete();
			}
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, x => x.position, (x, v) => x.position = v, endValue, duration);
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, x => x.localPosition, (x, v) => x.localPosition = v, endValue, duration);
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
		{
			// Each Euler angle is lerped straight to its end value, so going from 350 to 10
			// degrees turns back through 180, unlike DOTween's default rotate mode, which takes
			// the shortest way.
			return new Tweener(target, x => x.localEulerAngles, (x, v) => x.localEulerAngles = v, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, x => x.localScale, (x, v) => x.localScale = v, endValue, duration);
		}
	}
}
