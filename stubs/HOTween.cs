// Stand-in for the HOTween tweening library: HOTween.To with TweenParms on Vector3 properties, the
// eases the game uses and Yoyo loops. Tweens really interpolate, advance with Time.deltaTime in the
// engine's frame loop and stop when their object is destroyed.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween {

	public enum EaseType { EaseOutQuad, EaseInBack, EaseOutBack, EaseInBounce, EaseOutBounce }

	public enum LoopType { Restart, Yoyo }

	public class TweenParms {
		internal readonly List<KeyValuePair<string, Vector3>> props = new List<KeyValuePair<string, Vector3>>();
		internal EaseType ease;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType;

		public TweenParms Prop (string propertyName, Vector3 endValue) {
			props.Add(new KeyValuePair<string, Vector3>(propertyName, endValue));
			return this;
		}

		public TweenParms Ease (EaseType easeType) {
			ease = easeType;
			return this;
		}

		public TweenParms Delay (float seconds) {
			delay = seconds;
			return this;
		}

		public TweenParms Loops (int count, LoopType type) {
			loops = count;
			loopType = type;
			return this;
		}
	}

	public static class HOTween {
		static readonly List<Core.Tweener> _tweens = new List<Core.Tweener>();

		public static Core.Tweener To (object target, float duration, TweenParms parms) {
			Core.Tweener tween = new Core.Tweener(target, duration, parms);
			_tweens.Add(tween);
			return tween;
		}

		internal static void Step () {
			foreach (Core.Tweener tween in _tweens.ToArray())
				if (!tween.Advance(Time.deltaTime))
					_tweens.Remove(tween);
		}
	}
}

namespace Holoville.HOTween.Core {

	/// <summary>One running tween; start values are read when its delay has passed.</summary>
	public class Tweener {
		readonly object _target;
		readonly float _duration;
		readonly TweenParms _parms;
		readonly PropertyInfo[] _properties;
		Vector3[] _starts;
		float _elapsed;

		internal Tweener (object target, float duration, TweenParms parms) {
			_target = target;
			_duration = duration;
			_parms = parms;
			// Only properties are looked up here; HOTween also tweens public fields, which leave a
			// null entry in this stub.
			_properties = parms.props.ConvertAll(p => target.GetType().GetProperty(p.Key)).ToArray();
		}

		/// <summary>False once the tween is over or its object is gone.</summary>
		internal bool Advance (float dt) {
			if (_target is Component c && c.gameObject.destroyed)
				return false;
			_elapsed += dt;
			float t = _elapsed - _parms.delay;
			if (t < 0)
				return true;
			if (_starts == null)
				_starts = Array.ConvertAll(_properties, p => (Vector3)p.GetValue(_target));
			// Loops(-1) ends the tween at once at its end value here, where HOTween loops forever.
			float total = _duration * _parms.loops;
			int loop = _parms.loops - 1;
			float p = 1;
			if (t < total) {
				loop = (int)(t / _duration);
				p = t / _duration - loop;
			}
			if (_parms.loopType == LoopType.Yoyo && loop % 2 == 1)
				p = 1 - p;
			float e = Ease(_parms.ease, p);
			for (int i = 0; i < _properties.Length; i++)
				_properties[i].SetValue(_target, _starts[i] + (_parms.props[i].Value - _starts[i]) * e);
			return t < total;
		}

		static float Ease (EaseType ease, float p) {
			const float s = 1.70158f;
			switch (ease) {
				case EaseType.EaseInBack:
					return p * p * ((s + 1) * p - s);
				case EaseType.EaseOutBack:
					p -= 1;
					return p * p * ((s + 1) * p + s) + 1;
				case EaseType.EaseInBounce:
					return 1 - OutBounce(1 - p);
				case EaseType.EaseOutBounce:
					return OutBounce(p);
				default:
					return -p * (p - 2);
			}
		}

		static float OutBounce (float p) {
			if (p < 1 / 2.75f)
				return 7.5625f * p * p;
			if (p < 2 / 2.75f)
				return 7.5625f * (p -= 1.5f / 2.75f) * p + .75f;
			if (p < 2.5f / 2.75f)
				return 7.5625f * (p -= 2.25f / 2.75f) * p + .9375f;
			return 7.5625f * (p -= 2.625f / 2.75f) * p + .984375f;
		}
	}
}
