/*
 * Moves a float from a start value toward a target a little on each call, with each step scaled by
 * frame time, the configured Speed and the size of the span. A caller passes options to
 * SetWrapper, sets a goal with SetTargetValue, then calls MoveNext once per frame until IsComplete
 * returns true. Curve, EvaluateCurve and EvaluateParabola all read the same options object. Linear
 * options make the step grow with how far Current has already travelled, while Parabolic options
 * use a curve that is largest halfway.
 */
using System.Linq;
using UnityEngine;

namespace Game.Core
{
	/// <summary>
	/// Eases Current from StartValue toward TargetValue. SetWrapper must run first, or
	/// SetTargetValue logs an error and MoveNext does nothing.
	/// </summary>
	public class SmoothProgress
	{
		private float startValue;
		private float targetValue;
		private float currentValue;
		private bool isFinished;
		private bool isConfigured;
		/// <summary>
		/// The default options report Linear and isConfigured stays false, so they take effect only
		/// once SetWrapper is called.
		/// </summary>
		private ISmoothOptions options = new ISmoothOptions();

		public class ISmoothOptions
		{
			protected CurveKind curveType;
			public float Speed = 0.6f;

			public CurveKind CurveType
			{
				get { return curveType; }
			}
		}

		public enum CurveKind
		{
			Linear,
			Parabolic
		}

		public class SmoothOptions : ISmoothOptions
		{
			public float Curvature = 30f;

			public SmoothOptions(float speed, float curvature)
			{
				this.Speed = speed;
				curveType = CurveKind.Parabolic;
				Curvature = curvature;
			}
		}

		public SmoothProgress()
		{
		}

		~SmoothProgress()
		{
		}

		public float StartValue
		{
			get { return startValue; }
		}

		public float TargetValue
		{
			get { return targetValue; }
		}

		public float Current
		{
			get { return currentValue; }
		}

		public bool IsComplete()
		{
			return isFinished;
		}

		public CurveKind Curve
		{
			get { return options.CurveType; }
		}

		public void SetWrapper(ISmoothOptions config)
		{
			if (config == null)
			{
				return;
			}
			options = config;
			isConfigured = true;
		}

		public void Reset()
		{
			// Options and isConfigured are left as they are, so only the values start over.
			startValue = 0.0f;
			targetValue = 0.0f;
			currentValue = 0.0f;
			isFinished = false;
		}

		public bool SetTargetValue(float target)
		{
			if (!isConfigured)
			{
				Debug.LogError(Localization.StringTable.GetString1028());
				return false;
			}
			// A target equal to the current value marks the progress complete and returns false,
			// so MoveNext then makes no step.
			if (Mathf.Approximately(target, currentValue))
			{
				isFinished = true;
				return false;
			}
			// Starting from the current value lets a new target set partway through continue
			// without a jump.
			startValue = currentValue;
			targetValue = target;
			isFinished = false;
			return true;
		}

		public bool MoveNext()
		{
			if (!isConfigured)
			{
				return false;
			}
			if (isFinished)
			{
				return false;
			}
			// The span keeps its sign but is at least 0.001 in size, so the progress ratio below
			// never divides by zero.
			float num = targetValue - startValue;
			float num2 = Mathf.Sign(num);
			num = num2 * Mathf.Max(Mathf.Abs(num), 0.001f);
			// The curve factor is at least 0.001, so the first step, where Current equals
			// StartValue and progress is 0, still moves.
			float num3 = Mathf.Max(EvaluateCurve((currentValue - startValue) / num), 0.001f);
			// Example: Linear, Speed 0.6, deltaTime 0.02, span 0 to 10 and Current 5 give progress
			// 0.5 and a step of 0.02 * 0.5 * 10 * 0.6 = 0.06; the step is never below 0.001.
			this.currentValue += num2 * Mathf.Max(0.001f, Time.deltaTime * num3 * Mathf.Abs(num) * this.options.Speed);
			// Complete once Current reaches or passes the target in the direction of travel, and
			// any overshoot is then set back to TargetValue.
			this.isFinished = ((num2 > 0.0f) ? (this.currentValue >= this.targetValue) : (this.currentValue <= this.targetValue));
			if (this.isFinished)
			{
				this.currentValue = this.targetValue;
			}
			return true;
		}

		private float EvaluateCurve(float progress)
		{
			float num = 0.0f;
			CurveKind kind = options.CurveType;
			if (kind == CurveKind.Parabolic)
			{
				num = EvaluateParabola(progress);
			}
			else
			{
				num = progress;
			}
			return num;
		}

		private float EvaluateParabola(float progress)
		{
			// Progress outside 0 to 1 gives 0, which MoveNext raises to its 0.001 floor.
			if (progress < 0.0f || progress > 1f)
			{
				return 0.0f;
			}
			// With Curvature 30, progress 0.5 gives 30 * 0.25 = 7.5, the largest value of the
			// curve.
			SmoothOptions smoothOptions = this.options as SmoothOptions;
			return smoothOptions.Curvature * (progress - progress * progress);
		}
	}
}
