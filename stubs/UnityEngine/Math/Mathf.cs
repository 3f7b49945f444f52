// Unity engine stand-in: Mathf (plain replacement; the engine is not rebuilt here).
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = MathF.PI;
		public const float Deg2Rad = MathF.PI / 180f;
		public const float Rad2Deg = 180f / MathF.PI;

		/// <summary>
		/// Unity computes these through double-precision Math and rounds to float; MathF here works
		/// in single precision, so Sin, Cos, Tan, Acos, Atan, Atan2 and Pow can differ slightly
		/// from Unity's.
		/// </summary>
		public static float Sin(float f) => MathF.Sin(f);
		public static float Cos(float f) => MathF.Cos(f);
		public static float Tan(float f) => MathF.Tan(f);
		public static float Acos(float f) => MathF.Acos(f);
		public static float Atan(float f) => MathF.Atan(f);
		public static float Atan2(float y, float x) => MathF.Atan2(y, x);
		public static float Sqrt(float f) => MathF.Sqrt(f);
		public static float Pow(float f, float p) => MathF.Pow(f, p);

		public static float Abs(float f) => Math.Abs(f);
		public static int Abs(int value) => Math.Abs(value);

		public static float Min(float a, float b) => a < b ? a : b;
		public static int Min(int a, int b) => a < b ? a : b;
		public static float Max(float a, float b) => a > b ? a : b;
		public static int Max(int a, int b) => a > b ? a : b;

		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);

		public static float Clamp(float value, float min, float max)
		{
			if (value < min)
				value = min;
			else if (value > max)
				value = max;
			return value;
		}

		public static int Clamp(int value, int min, int max)
		{
			if (value < min)
				value = min;
			else if (value > max)
				value = max;
			return value;
		}

		public static float Clamp01(float value)
		{
			if (value < 0f)
				return 0f;
			return value > 1f ? 1f : value;
		}

		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

		// The shortest signed difference from current to target, in degrees (-180 .. 180].
		public static float DeltaAngle(float current, float target)
		{
			float delta = (target - current) % 360f;
			if (delta > 180f)
				delta -= 360f;
			else if (delta <= -180f)
				delta += 360f;
			return delta;
		}

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			if (Math.Abs(target - current) <= maxDelta)
				return target;
			return current + (target - current >= 0f ? 1f : -1f) * maxDelta;
		}
	}
}
