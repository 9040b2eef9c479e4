// Stand-in for Unity's UnityEngine.Random: Range of ints leaves out the upper bound, as in Unity.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random s_Random = new System.Random();

		/// <summary>An int in [min, max); min itself when max is not above min.</summary>
		public static int Range(int min, int max)
		{
			if (max <= min)
			{
				return min;
			}
			return s_Random.Next(min, max);
		}
	}
}
