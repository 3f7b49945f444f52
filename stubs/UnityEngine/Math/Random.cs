// Unity engine stand-in: Random (plain replacement; the engine is not rebuilt here).
using System;

namespace UnityEngine
{
	public static class Random
	{
		// Xorshift128, seeded like Unity's InitState; seeded from the clock until InitState is called.
		static uint s0, s1, s2, s3;

		static Random()
		{
			InitState(Environment.TickCount);
		}

		public static void InitState(int seed)
		{
			s0 = (uint)seed;
			s1 = s0 * 1812433253u + 1u;
			s2 = s1 * 1812433253u + 1u;
			s3 = s2 * 1812433253u + 1u;
		}

		static uint NextUInt()
		{
			uint t = s0 ^ (s0 << 11);
			s0 = s1;
			s1 = s2;
			s2 = s3;
			s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
			return s3;
		}

		// Inclusive [0, 1].
		public static float value => (NextUInt() & 0x7FFFFFu) * (1f / 8388607f);

		// Inclusive on both ends; works with min > max too.
		public static float Range(float minInclusive, float maxInclusive)
		{
			float t = value;
			return minInclusive + (maxInclusive - minInclusive) * t;
		}

		// Max is exclusive; if max < min the result lies in (max, min]; if equal, min is returned.
		public static int Range(int minInclusive, int maxExclusive)
		{
			if (minInclusive < maxExclusive)
				return (int)(minInclusive + (long)(NextUInt() % (ulong)((long)maxExclusive - minInclusive)));
			if (minInclusive > maxExclusive)
				return (int)(minInclusive - (long)(NextUInt() % (ulong)((long)minInclusive - maxExclusive)));
			return minInclusive;
		}

		public static Vector2 insideUnitCircle
		{
			get
			{
				float angle = value * 2f * MathF.PI;
				float radius = MathF.Sqrt(value);
				return new Vector2(MathF.Cos(angle) * radius, MathF.Sin(angle) * radius);
			}
		}
	}
}
