/*
 * Tallies a long count per key in an immutable dictionary that is replaced on each change, so
 * enumeration and Clone see a stable snapshot. Extension overloads for Counter<Type> count objects
 * by their runtime type, either one instance, a whole sequence, or the entries of another counter
 * merged in.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;

using CsvHelper.Configuration.Attributes;

namespace UniversalMigrator.Agents;

public class Counter<T> : IEnumerable<KeyValuePair<T, long>>
{
	private ImmutableDictionary<T, long> Values { get; set; }

	public Counter() : this(null)
	{
	}

	public Counter(IEqualityComparer<T> comparer)
	{
		Values = ImmutableDictionary<T, long>.Empty.WithComparers(comparer);
	}

	/// <summary>
	/// Shares the current immutable dictionary, including its comparer; a later Add on either
	/// counter replaces only that counter's reference, so the two stay independent.
	/// </summary>
	public Counter<T> Clone()
	{
		return new Counter<T>()
		{
			Values = this.Values
		};
	}

	/// <summary>
	/// Number of distinct keys, not the sum of their counts; see Total for that.
	/// </summary>
	public long Count
	{
		get
		{
			return Values.Count;
		}
	}

	public long GetCount(T Key)
	{
		if (Values.TryGetValue(Key, out var currentCount) == false)
			currentCount = 0;

		return currentCount;
	}

	public long Total
	{
		get { return Values.Values.Sum(); }
	}

	/// <summary>
	/// A null Count adds 1. Deltas may be zero or negative and the key is kept with the result,
	/// e.g. 3 followed by Add(k, -3) leaves k at 0.
	/// </summary>
	public virtual void Add(T Key, long? Count = null)
	{
		var Delta = Count ?? 1;
		if (Values.TryGetValue(Key, out var currentCount) == false)
			currentCount = 0;

		var NewCount = currentCount + Delta;
		Values = Values.SetItem(Key, NewCount);
	}

	public virtual void Add<TAny>(IEnumerable<TAny> Source, Func<TAny, T> KeySelector, Func<TAny, long> CountSelector = null)
	{
		CountSelector ??= x => 1;

		foreach (var item in Source)
		{
			var key = KeySelector(item);
			var count = CountSelector(item);
			this.Add(key, count);
		}
	}

	public IEnumerator<KeyValuePair<T, long>> GetEnumerator()
	{
		return Values.GetEnumerator();
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return Values.GetEnumerator();
	}

}// class Counter


public static class CounterExtensions
{
	public static void Add(this Counter<Type> This
		, object Instance
		)
	{
		Type key = Instance.GetTypeSafe();

		This.Add(key);
	}

	public static void Add(this Counter<Type> This
		, Counter<Type> Items
		)
	{
		foreach (var item in Items)
		{
			This.Add(item.Key, item.Value);
		}
	}


	/// <summary>
	/// Null elements are skipped and the rest are grouped by runtime type, so two strings and an
	/// int add 2 to string and 1 to int.
	/// </summary>
	public static void Add<T>(this Counter<Type> This
		, IEnumerable<T> Instances
		)
	{
		foreach (var item in Instances
			.EmptyIfNull()
			.Where(x => x is not null)
			.Select(x => x.GetType())
			.GroupBy(x => x)
			)
		{
			This.Add(item.Key, item.Count());
		}
	}
}//class CounterExtensions
