using System;
using System.Collections.Generic;
using System.Linq;

namespace Galrevio.Wunderlist.Common
{
	public static class EnumerableExtensions
	{
		public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
		{
			foreach (T item in source)
			{
				action(item);
			}
		}

		/// <summary>
		/// Cuts the sequence into parts of at most size items, in order.
		/// </summary>
		public static IEnumerable<IEnumerable<T>> Split<T>(this IEnumerable<T> source, int size)
		{
			return source.Select((item, index) => new { item, index })
				.GroupBy(x => x.index / size, x => x.item);
		}

		public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
		{
			foreach (T item in items)
			{
				collection.Add(item);
			}
		}

		public static bool IsFilled(this string value)
		{
			return !string.IsNullOrEmpty(value);
		}

		/// <summary>
		/// Copies the readable properties of source onto the same-named writable ones of a new TTo.
		/// </summary>
		public static TTo Map<TFrom, TTo>(this TFrom source) where TTo : new()
		{
			TTo target = new TTo();
			if (source == null)
			{
				return target;
			}
			foreach (var from in typeof(TFrom).GetProperties().Where(p => p.CanRead))
			{
				var to = typeof(TTo).GetProperty(from.Name);
				if (to != null && to.CanWrite && to.PropertyType.IsAssignableFrom(from.PropertyType))
				{
					to.SetValue(target, from.GetValue(source));
				}
			}
			return target;
		}
	}
}
