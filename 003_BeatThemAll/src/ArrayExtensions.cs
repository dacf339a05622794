using System.Collections.Generic;

namespace BeatThemAll
{
	public static class ArrayExtensions
	{
		/// <summary>
		/// Index of item in the array, -1 if absent.
		/// </summary>
		public static int IndexBy<T>(this T[] array, T item)
		{
			return System.Array.IndexOf(array, item);
		}

		public static string[] names<T>(this T[] values) where T : System.Enum
		{
			var result = new string[values.Length];
			for (int i = 0; i < values.Length; ++i)
				result[i] = values[i].ToString();
			return result;
		}

		/// <summary>
		/// Shuffles in place (Fisher-Yates). With fakeRandomForTest the order is kept, so tests get
		/// the same sequence every time.
		/// </summary>
		public static void ShuffleList<T>(this List<T> list, bool fakeRandomForTest)
		{
			if (fakeRandomForTest)
				return;
			for (int i = list.Count - 1; i > 0; --i)
			{
				int j = System.Random.Shared.Next(i + 1);
				(list[i], list[j]) = (list[j], list[i]);
			}
		}
	}
}
