using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonLib
{
	/// <summary>
	/// Small collection and string helpers used by the decor and level code.
	/// </summary>
	public static class Misc
	{
		public static bool IsNullOrEmpty<T>(this ICollection<T> a) => a == null || a.Count == 0;

		public static bool IsNullOrEmpty<T>(this T[] a) => a == null || a.Length == 0;

		public static bool IsNullOrWhiteSpace(this string a) => string.IsNullOrWhiteSpace(a);

		public static bool contains(this string a, string b) => a != null && a.Contains(b);

		/// <summary>A list copy of the sequence (empty for null).</summary>
		public static List<T> il<T>(this IEnumerable<T> a) => a == null ? new List<T>() : new List<T>(a);

		/// <summary>The items, each formatted with format, joined with separator.</summary>
		public static string ja<T>(this IEnumerable<T> a, string separator, string format) => string.Join(separator, a.Select(x => string.Format(format, x)));

		/// <summary>The list with all of b added.</summary>
		public static List<T> aall<T>(this List<T> a, IEnumerable<T> b)
		{
			a.AddRange(b);
			return a;
		}

		/// <summary>The sequence with x appended when x is a T.</summary>
		public static IEnumerable<T> ap<T>(this IEnumerable<T> a, object x) => x is T t ? a.Append(t) : a;

		/// <summary>f of each item, null results left out.</summary>
		public static IEnumerable<R> SelectManyFor<T, R>(this IEnumerable<T> a, Func<T, R> f) where R : class => a.Select(f).Where(r => r != null);

		/// <summary>A random item, default for an empty sequence.</summary>
		public static T SelectRandom<T>(this IEnumerable<T> a)
		{
			var list = a as IList<T> ?? a.ToList();
			return list.Count == 0 ? default : list[Random.Shared.Next(list.Count)];
		}

		/// <summary>Index of the first item matching, -1 when none does.</summary>
		public static int IndexOf<T>(this T[] a, Predicate<T> match) => Array.FindIndex(a, match);
	}
}
