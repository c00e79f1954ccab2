using System;
using System.Collections.Generic;

/// <summary>
/// MinBy and MaxBy, which this framework's LINQ lacks: the first element with the smallest or
/// largest key. An empty sequence throws, as Min and Max do.
/// </summary>
public static class ExtensionsForEnumerable
{
	public static TSource MinBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> key)
	{
		return Best(source, key, -1);
	}

	public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> key)
	{
		return Best(source, key, 1);
	}

	private static TSource Best<TSource, TKey>(IEnumerable<TSource> source, Func<TSource, TKey> key, int sign)
	{
		var comparer = Comparer<TKey>.Default;
		using (var e = source.GetEnumerator())
		{
			if (!e.MoveNext())
			{
				throw new InvalidOperationException("Sequence contains no elements");
			}
			var best = e.Current;
			var bestKey = key(best);
			while (e.MoveNext())
			{
				var k = key(e.Current);
				if (sign * comparer.Compare(k, bestKey) > 0)
				{
					best = e.Current;
					bestKey = k;
				}
			}
			return best;
		}
	}
}
