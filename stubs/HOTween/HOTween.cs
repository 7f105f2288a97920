// Working replacement of the tween library's parts that src/ uses (namespace Holoville.HOTween),
// written from its callers; not the library's code. A tween moves a named property of its target from
// its value when the tween starts to the given value over that many seconds of game time, eased, then
// calls OnComplete. A script of its own, on a hidden object that survives LoadLevel, drives the tweens
// every frame.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType { EaseInOutBack }

	public class TweenParms
	{
		internal string property;
		internal Vector3 to;
		internal EaseType ease;
		internal Action onComplete;

		public TweenParms Prop(string propertyName, Vector3 endValue)
		{
			property = propertyName;
			to = endValue;
			return this;
		}

		public TweenParms Ease(EaseType easeType)
		{
			ease = easeType;
			return this;
		}

		public TweenParms OnComplete(Action callback)
		{
			onComplete = callback;
			return this;
		}
	}

	public static class HOTween
	{
		sealed class Tween
		{
			internal UnityEngine.Object target;
			internal PropertyInfo property;
			internal Vector3 from;
			internal TweenParms parms;
			internal float duration, elapsed;
		}

		sealed class Driver : MonoBehaviour
		{
			void Update() => Advance(Time.deltaTime);
		}

		static readonly List<Tween> tweens = new List<Tween>();
		static Driver driver;

		public static void To(UnityEngine.Object target, float duration, TweenParms parms)
		{
			if (driver == null)
			{
				tweens.Clear();
				var host = new GameObject("HOTween");
				UnityEngine.Object.DontDestroyOnLoad(host);
				driver = host.AddComponent<Driver>();
			}
			PropertyInfo property = target.GetType().GetProperty(parms.property);
			tweens.Add(new Tween { target = target, property = property, from = (Vector3)property.GetValue(target), parms = parms, duration = duration });
		}

		/// <summary>Stops the target's tweens without calling OnComplete.</summary>
		public static void Kill(UnityEngine.Object target) => tweens.RemoveAll(t => ReferenceEquals(t.target, target));

		static void Advance(float seconds)
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (!tweens.Contains(t)) continue;
				if (!t.target)
				{
					tweens.Remove(t);
					continue;
				}
				t.elapsed += seconds;
				float share = t.duration <= 0 ? 1 : Math.Min(1, t.elapsed / t.duration);
				t.property.SetValue(t.target, t.from + (t.parms.to - t.from) * EaseInOutBack(share));
				if (share < 1) continue;
				tweens.Remove(t);
				t.parms.onComplete?.Invoke();
			}
		}

		/// <summary>Overshoots a little at both ends and settles on 1.</summary>
		static float EaseInOutBack(float t)
		{
			const float s = 1.70158f * 1.525f;
			t *= 2;
			if (t < 1) return 0.5f * (t * t * ((s + 1) * t - s));
			t -= 2;
			return 0.5f * (t * t * ((s + 1) * t + s) + 2);
		}
	}
}
