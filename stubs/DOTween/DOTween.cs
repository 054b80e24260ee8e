// Stand-in for the DOTween library (DG.Tweening), written from the game's calls so that its scripts run
// outside Unity: tweens advance by Time.deltaTime each frame, driven by a component on a kept GameObject.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public delegate void DOSetter<T>(T in_value);

	public enum Ease
	{
		Linear,
		OutQuad,
		InOutCubic
	}

	public abstract class Tween
	{
		internal bool m_paused;
		internal float m_delay;
		internal float m_elapsed;
		internal Ease m_ease = Ease.OutQuad;
		internal TweenCallback m_onComplete;

		internal abstract float Duration { get; }

		/// <summary>
		/// Puts the tween at in_time seconds after its delay; true once it has reached its end.
		/// </summary>
		internal abstract bool Seek(float in_time);

		internal virtual bool TargetDestroyed()
		{
			return false;
		}

		/// <summary>
		/// Puts the tween at in_elapsed seconds from its start, calling OnComplete when it ends there.
		/// </summary>
		internal bool AdvanceTo(float in_elapsed)
		{
			m_elapsed = in_elapsed;
			if (in_elapsed < m_delay || !Seek(in_elapsed - m_delay))
			{
				return false;
			}
			if (m_onComplete != null)
			{
				m_onComplete();
			}
			return true;
		}
	}

	public class Tweener : Tween
	{
		private readonly UnityEngine.Object m_target;
		private readonly float m_duration;
		private readonly Func<Action<float>> m_begin;
		private Action<float> m_apply;

		/// <summary>
		/// in_begin reads the start value when the tween starts and returns what applies an eased fraction.
		/// </summary>
		internal Tweener(UnityEngine.Object in_target, float in_duration, Func<Action<float>> in_begin)
		{
			m_target = in_target;
			m_duration = in_duration;
			m_begin = in_begin;
		}

		internal override float Duration
		{
			get { return m_duration; }
		}

		internal override bool TargetDestroyed()
		{
			return !ReferenceEquals(m_target, null) && m_target == null;
		}

		internal override bool Seek(float in_time)
		{
			if (m_apply == null)
			{
				m_apply = m_begin();
			}
			float fraction = m_duration <= 0.0f ? 1.0f : Mathf.Clamp01(in_time / m_duration);
			m_apply(Evaluate(fraction));
			return fraction >= 1.0f;
		}

		private float Evaluate(float in_fraction)
		{
			switch (m_ease)
			{
				case Ease.Linear:
					return in_fraction;
				case Ease.InOutCubic:
					return in_fraction < 0.5f ? 4.0f * in_fraction * in_fraction * in_fraction : 1.0f - Mathf.Pow(2.0f - 2.0f * in_fraction, 3.0f) * 0.5f;
				default:
					return in_fraction * (2.0f - in_fraction);
			}
		}
	}

	public sealed class Sequence : Tween
	{
		private sealed class Entry
		{
			public float m_time;
			public Tween m_tween;
			public TweenCallback m_callback;
			public bool m_done;
		}

		private readonly List<Entry> m_entries = new List<Entry>();
		private float m_duration;

		internal override float Duration
		{
			get { return m_duration; }
		}

		/// <summary>
		/// The tween plays after everything appended before it, driven by this sequence from then on.
		/// </summary>
		public Sequence Append(Tween in_tween)
		{
			DOTween.s_tweens.Remove(in_tween);
			m_entries.Add(new Entry { m_time = m_duration, m_tween = in_tween });
			m_duration += in_tween.m_delay + in_tween.Duration;
			return this;
		}

		public Sequence InsertCallback(float in_time, TweenCallback in_callback)
		{
			m_entries.Add(new Entry { m_time = in_time, m_callback = in_callback });
			m_duration = Math.Max(m_duration, in_time);
			return this;
		}

		internal override bool Seek(float in_time)
		{
			bool ended = true;
			foreach (Entry entry in m_entries)
			{
				if (!entry.m_done && in_time >= entry.m_time)
				{
					if (entry.m_tween == null)
					{
						entry.m_done = true;
						entry.m_callback();
					}
					else
					{
						entry.m_done = entry.m_tween.AdvanceTo(in_time - entry.m_time);
					}
				}
				ended &= entry.m_done;
			}
			return ended;
		}
	}

	public static class DOTween
	{
		internal static readonly List<Tween> s_tweens = new List<Tween>();
		private static TweenDriver s_driver;

		public static Tweener To(DOSetter<float> in_setter, float in_startValue, float in_endValue, float in_duration)
		{
			return Add(new Tweener(null, in_duration, () => fraction => in_setter(in_startValue + (in_endValue - in_startValue) * fraction)));
		}

		public static Sequence Sequence()
		{
			return Add(new Sequence());
		}

		internal static T Add<T>(T in_tween) where T : Tween
		{
			if (s_driver == null)
			{
				GameObject driver = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(driver);
				s_driver = driver.AddComponent<TweenDriver>();
			}
			s_tweens.Add(in_tween);
			return in_tween;
		}
	}

	internal sealed class TweenDriver : MonoBehaviour
	{
		private void Update()
		{
			foreach (Tween tween in DOTween.s_tweens.ToArray())
			{
				if (tween.TargetDestroyed() || (!tween.m_paused && tween.AdvanceTo(tween.m_elapsed + Time.deltaTime)))
				{
					DOTween.s_tweens.Remove(tween);
				}
			}
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T Play<T>(this T in_tween) where T : Tween
		{
			in_tween.m_paused = false;
			return in_tween;
		}

		public static T Pause<T>(this T in_tween) where T : Tween
		{
			in_tween.m_paused = true;
			return in_tween;
		}

		public static T SetDelay<T>(this T in_tween, float in_delay) where T : Tween
		{
			in_tween.m_delay = in_delay;
			return in_tween;
		}

		public static T SetEase<T>(this T in_tween, Ease in_ease) where T : Tween
		{
			in_tween.m_ease = in_ease;
			return in_tween;
		}

		public static T OnComplete<T>(this T in_tween, TweenCallback in_action) where T : Tween
		{
			in_tween.m_onComplete = in_action;
			return in_tween;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOLocalMove(this Transform in_target, Vector3 in_endValue, float in_duration)
		{
			return DOTween.Add(new Tweener(in_target, in_duration, () =>
			{
				Vector3 start = in_target.localPosition;
				return fraction => in_target.localPosition = start + (in_endValue - start) * fraction;
			}));
		}

		/// <summary>
		/// Each angle turns the short way round to its end value.
		/// </summary>
		public static Tweener DOLocalRotate(this Transform in_target, Vector3 in_endValue, float in_duration)
		{
			return DOTween.Add(new Tweener(in_target, in_duration, () =>
			{
				Vector3 start = in_target.localRotation.eulerAngles;
				Vector3 turn = in_endValue - start;
				turn = new Vector3(ShortWay(turn.x), ShortWay(turn.y), ShortWay(turn.z));
				return fraction => in_target.localRotation = Quaternion.Euler(start + turn * fraction);
			}));
		}

		private static float ShortWay(float in_degrees)
		{
			float turn = in_degrees % 360.0f;
			return turn > 180.0f ? turn - 360.0f : turn < -180.0f ? turn + 360.0f : turn;
		}
	}
}
