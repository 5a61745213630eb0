// Stand-in for DOTween (DG.Tweening, DG.Tweening.Core): a small working tween engine. Tweens
// interpolate their target on UnityEngine.EngineLoop's frames; sequences, delays, loops, eases,
// callbacks and the shortcut extensions the game calls.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening.Core
{
	/// <summary>
	/// Each tween joins DOTween.tweens when it is created, and EngineLoop advances that list
	/// through DOTween.Update every frame. Appending a tween to a Sequence takes it out of that
	/// list, and the sequence then renders it on its own timeline. Unlike DOTween, a nested tween
	/// only has its Render called, so its loops and its OnComplete never take effect inside a
	/// Sequence.
	/// </summary>
	public delegate T DOGetter<out T>();

	public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease
	{
		Linear = 1,
		OutQuad = 6,
		OutCubic = 9,
		OutElastic = 24,
		OutBounce = 30,
	}

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();

		public static Sequence Sequence() { return Add(new Sequence()); }

		internal static T Add<T>(T tween) where T : Tween
		{
			tweens.Add(tween);
			return tween;
		}

		internal static void Update(float dt)
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (!t.isActive)
					continue;
				if (t.target is UnityEngine.Object o && !o)
					t.Kill();
				else
					t.Update(dt);
			}
		}

		internal static void Clear() { tweens.Clear(); }
	}

	public abstract class Tween
	{
		internal object target;
		internal float duration, delay, position;
		internal int loops = 1, completedLoops;
		internal Ease ease = Ease.OutQuad;
		internal TweenCallback onComplete;
		internal bool isActive = true, isPlaying = true, started;

		// Shows the state at a time within one loop (0..duration).
		internal abstract void Render(float at);

		internal virtual void Rewind() { }

		internal void Update(float dt)
		{
			if (!isPlaying)
				return;
			if (delay > 0)
			{
				delay -= dt;
				if (delay > 0)
					return;
				dt = -delay;
				delay = 0;
			}
			position += dt;
			while (position >= duration)
			{
				Render(duration);
				completedLoops++;
				if (loops >= 0 && completedLoops >= loops)
				{
					Finish();
					return;
				}
				if (duration <= 0)
					return;
				position -= duration;
				Rewind();
			}
			Render(position);
		}

		internal void Finish()
		{
			isActive = false;
			DOTween.tweens.Remove(this);
			if (onComplete != null)
			{
				try { onComplete(); }
				catch (Exception e) { Console.WriteLine("[Exception] " + e); }
			}
		}
	}

	public abstract class Tweener : Tween
	{
		internal static float Evaluate(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.Linear:
					return t;
				case Ease.OutCubic:
					t -= 1f;
					return t * t * t + 1f;
				case Ease.OutElastic:
					return t <= 0f || t >= 1f ? t : (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
				case Ease.OutBounce:
					if (t < 1f / 2.75f)
						return 7.5625f * t * t;
					if (t < 2f / 2.75f)
						return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
					if (t < 2.5f / 2.75f)
						return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
					return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
				default:
					return t * (2f - t);
			}
		}
	}

	// Takes the start value from the getter when it first plays, then eases towards the end value.
	sealed class ValueTweener<T> : Tweener
	{
		readonly DOGetter<T> getter;
		readonly DOSetter<T> setter;
		readonly Func<T, T, float, T> lerp;
		readonly T endValue;
		T startValue;

		internal ValueTweener(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
		{
			this.target = target;
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.lerp = lerp;
		}

		internal override void Render(float at)
		{
			if (target is UnityEngine.Object o && !o)
				return;
			if (!started)
			{
				started = true;
				startValue = getter();
			}
			setter(lerp(startValue, endValue, Evaluate(ease, duration > 0 ? Math.Min(at / duration, 1f) : 1f)));
		}
	}

	public sealed class Sequence : Tween
	{
		sealed class Item
		{
			public float at;
			public Tween tween;
			public TweenCallback callback;
		}

		readonly List<Item> items = new List<Item>();
		float last = -1f;

		/// <summary>
		/// A Sequence never reads this ease, so SetEase on a Sequence changes nothing here, whereas
		/// DOTween applies a sequence's ease to its whole timeline.
		/// </summary>
		internal Sequence() { ease = Ease.Linear; }

		internal void Add(Tween tween, TweenCallback callback)
		{
			items.Add(new Item { at = duration, tween = tween, callback = callback });
			if (tween != null)
			{
				DOTween.tweens.Remove(tween);
				duration += tween.duration;
			}
		}

		internal void Prepend(float interval)
		{
			foreach (Item item in items)
				item.at += interval;
			duration += interval;
		}

		internal override void Render(float at)
		{
			foreach (Item item in items)
			{
				if (at < item.at)
					continue;
				if (item.tween != null && last < item.at + item.tween.duration)
					item.tween.Render(Math.Min(at - item.at, item.tween.duration));
				else if (item.callback != null && last < item.at)
					item.callback();
			}
			last = at;
		}

		internal override void Rewind()
		{
			for (int i = items.Count - 1; i >= 0; i--)
				if (items[i].tween != null && items[i].tween.started)
					items[i].tween.Render(0f);
			last = -1f;
		}
	}

	public static class TweenExtensions
	{
		// As in DOTween, a tween with infinite loops cannot be completed.
		public static void Complete(this Tween t)
		{
			if (!t.isActive || t.loops < 0)
				return;
			t.Render(t.duration);
			t.Finish();
		}

		public static void Kill(this Tween t, bool complete = false)
		{
			if (complete)
				t.Complete();
			t.isActive = false;
			DOTween.tweens.Remove(t);
		}

		public static T Play<T>(this T t) where T : Tween
		{
			t.isPlaying = true;
			return t;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static Sequence Append(this Sequence s, Tween t)
		{
			s.Add(t, null);
			return s;
		}

		public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
		{
			s.Add(null, callback);
			return s;
		}

		public static Sequence PrependInterval(this Sequence s, float interval)
		{
			s.Prepend(interval);
			return s;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops) where T : Tween
		{
			t.loops = loops;
			return t;
		}

		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		internal static Tweener To(object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return DOTween.Add(new ValueTweener<float>(target, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
		}

		internal static Tweener To(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return DOTween.Add(new ValueTweener<Vector3>(target, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
		}

		public static int DOKill(this Component target, bool complete = false)
		{
			int killed = 0;
			foreach (Tween t in DOTween.tweens.ToArray())
			{
				if (t.target != (object)target)
					continue;
				t.Kill(complete);
				killed++;
			}
			return killed;
		}

		// The shortest way round, as DOTween's default RotateMode.Fast.
		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.Add(new ValueTweener<Vector3>(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration,
				(a, b, t) => a + new Vector3(Turn(a.x, b.x), Turn(a.y, b.y), Turn(a.z, b.z)) * t));
		}

		static float Turn(float from, float to)
		{
			float d = (to - from) % 360f;
			return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
		{
			return To(target, () => target.localPosition.y, y => target.localPosition = new Vector3(target.localPosition.x, y, target.localPosition.z), endValue, duration);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return To(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		}
	}

	public static class DOTweenModuleUI
	{
		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
		{
			return ShortcutExtensions.To(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration);
		}

		public static Tweener DOFade(this Image target, float endValue, float duration)
		{
			return ShortcutExtensions.To(target, () => target.color.a, a => target.color = WithAlpha(target.color, a), endValue, duration);
		}

		public static Tweener DOFade(this Text target, float endValue, float duration)
		{
			return ShortcutExtensions.To(target, () => target.color.a, a => target.color = WithAlpha(target.color, a), endValue, duration);
		}

		public static Tweener DOFillAmount(this Image target, float endValue, float duration)
		{
			return ShortcutExtensions.To(target, () => target.fillAmount, v => target.fillAmount = v, endValue, duration);
		}

		static Color WithAlpha(Color c, float a) { return new Color(c.r, c.g, c.b, a); }
	}
}
