// Stand-in for Unity's UnityEngine.Random: a seedable random source; Range of ints leaves out the
// upper bound, Range of floats takes it in, as in Unity.
namespace UnityEngine
{
	public static class Random
	{
		static int s_Seed = System.Environment.TickCount;
		static System.Random s_Random = new System.Random(s_Seed);

		public static int seed
		{
			get { return s_Seed; }
			set
			{
				s_Seed = value;
				s_Random = new System.Random(value);
			}
		}

		/// <summary>An int in [min, max); min itself when max is not above min.</summary>
		public static int Range(int min, int max)
		{
			if (max <= min)
			{
				return min;
			}
			return s_Random.Next(min, max);
		}

		/// <summary>A float in [min, max].</summary>
		public static float Range(float min, float max)
		{
			float t = (float)(s_Random.Next(0, 0x1000001) / (double)0x1000000);
			return min + (max - min) * t;
		}
	}
}
