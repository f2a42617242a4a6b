using System.Collections;
using System.Diagnostics.CodeAnalysis;

namespace System.Collections.Generic;

/// <summary>
/// Values grouped under a key, built from source items (see
/// <see cref="TreeTableExtensions.ToTreeTable{TSource, TKey, TValue}(IEnumerable{TSource}, Func{TSource, TKey}, Func{TSource, TValue})"/>).
/// Each key lists its values in source order; items whose key is null are left out.
/// </summary>
public class TreeTable<TSource, TKey, TValue> : IReadOnlyDictionary<TKey, ImmutableArray<TValue>> where TKey : notnull
{
	private readonly Dictionary<TKey, ImmutableArray<TValue>> Items;

	public TreeTable() : this(null)
	{
	}

	public TreeTable(IEqualityComparer<TKey>? Comparer)
	{
		Items = new(Comparer);
	}

	internal TreeTable(IEnumerable<TSource> Source, Func<TSource, TKey> GetKey, IEqualityComparer<TKey>? Comparer, Func<TSource, TValue> GetValue) : this(Comparer)
	{
		foreach (var Group in Source.Where(x => GetKey(x) is not null).GroupBy(GetKey, GetValue, Comparer))
		{
			Items[Group.Key] = [.. Group];
		}
	}

	/// <summary>
	/// The values under Key; none when the key is absent.
	/// </summary>
	public ImmutableArray<TValue> SafeGetValue(TKey Key) => Key is not null && Items.TryGetValue(Key, out var Values) ? Values : [];

	public ImmutableArray<TValue> this[TKey Key] => Items[Key];

	public IEnumerable<TKey> Keys => Items.Keys;

	public IEnumerable<ImmutableArray<TValue>> Values => Items.Values;

	public int Count => Items.Count;

	public bool ContainsKey(TKey Key) => Items.ContainsKey(Key);

	public bool TryGetValue(TKey Key, out ImmutableArray<TValue> Value) => Items.TryGetValue(Key, out Value);

	public IEnumerator<KeyValuePair<TKey, ImmutableArray<TValue>>> GetEnumerator() => Items.GetEnumerator();

	IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

/// <summary>
/// Values grouped under two keys: the first key gives a <see cref="TreeTable{TSource, TKey, TValue}"/>
/// of the values grouped under the second.
/// </summary>
public class TreeTable<TSource, TKey1, TKey2, TValue> : IReadOnlyDictionary<TKey1, TreeTable<TSource, TKey2, TValue>>
	where TKey1 : notnull
	where TKey2 : notnull
{
	private readonly Dictionary<TKey1, TreeTable<TSource, TKey2, TValue>> Items = [];

	public TreeTable()
	{
	}

	internal TreeTable(IEnumerable<TSource> Source, Func<TSource, TKey1> GetKey1, Func<TSource, TKey2> GetKey2, Func<TSource, TValue> GetValue)
	{
		foreach (var Group in Source.Where(x => GetKey1(x) is not null).GroupBy(GetKey1))
		{
			Items[Group.Key] = new(Group, GetKey2, null, GetValue);
		}
	}

	/// <summary>
	/// The table under Key; an empty one when the key is absent.
	/// </summary>
	public TreeTable<TSource, TKey2, TValue> SafeGetValue(TKey1 Key) => Key is not null && Items.TryGetValue(Key, out var Values) ? Values : new();

	/// <summary>
	/// The values under both keys; none when either is absent.
	/// </summary>
	public ImmutableArray<TValue> SafeGetValue(TKey1 Key1, TKey2 Key2) => SafeGetValue(Key1).SafeGetValue(Key2);

	public TreeTable<TSource, TKey2, TValue> this[TKey1 Key] => Items[Key];

	public IEnumerable<TKey1> Keys => Items.Keys;

	public IEnumerable<TreeTable<TSource, TKey2, TValue>> Values => Items.Values;

	public int Count => Items.Count;

	public bool ContainsKey(TKey1 Key) => Items.ContainsKey(Key);

	public bool TryGetValue(TKey1 Key, [MaybeNullWhen(false)] out TreeTable<TSource, TKey2, TValue> Value) => Items.TryGetValue(Key, out Value);

	public IEnumerator<KeyValuePair<TKey1, TreeTable<TSource, TKey2, TValue>>> GetEnumerator() => Items.GetEnumerator();

	IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

/// <summary>
/// Values grouped under three keys: the first key gives a <see cref="TreeTable{TSource, TKey1, TKey2, TValue}"/>
/// of the values grouped under the second and third, e.g. options by attribute, parent key and key.
/// </summary>
public class TreeTable<TSource, TKey1, TKey2, TKey3, TValue> : IReadOnlyDictionary<TKey1, TreeTable<TSource, TKey2, TKey3, TValue>>
	where TKey1 : notnull
	where TKey2 : notnull
	where TKey3 : notnull
{
	private readonly Dictionary<TKey1, TreeTable<TSource, TKey2, TKey3, TValue>> Items = [];

	public TreeTable()
	{
	}

	internal TreeTable(IEnumerable<TSource> Source, Func<TSource, TKey1> GetKey1, Func<TSource, TKey2> GetKey2, Func<TSource, TKey3> GetKey3, Func<TSource, TValue> GetValue)
	{
		foreach (var Group in Source.Where(x => GetKey1(x) is not null).GroupBy(GetKey1))
		{
			Items[Group.Key] = new(Group, GetKey2, GetKey3, GetValue);
		}
	}

	/// <summary>
	/// The values under all three keys; null when any key is absent.
	/// </summary>
	public IReadOnlyList<TValue>? TryGetValue(TKey1 Key1, TKey2 Key2, TKey3 Key3)
		=> Key1 is not null && Items.TryGetValue(Key1, out var Table1)
		   && Key2 is not null && Table1.TryGetValue(Key2, out var Table2)
		   && Key3 is not null && Table2.TryGetValue(Key3, out var Values)
			? (IReadOnlyList<TValue>)Values
			: null;

	public TreeTable<TSource, TKey2, TKey3, TValue> this[TKey1 Key] => Items[Key];

	public IEnumerable<TKey1> Keys => Items.Keys;

	public IEnumerable<TreeTable<TSource, TKey2, TKey3, TValue>> Values => Items.Values;

	public int Count => Items.Count;

	public bool ContainsKey(TKey1 Key) => Items.ContainsKey(Key);

	public bool TryGetValue(TKey1 Key, [MaybeNullWhen(false)] out TreeTable<TSource, TKey2, TKey3, TValue> Value) => Items.TryGetValue(Key, out Value);

	public IEnumerator<KeyValuePair<TKey1, TreeTable<TSource, TKey2, TKey3, TValue>>> GetEnumerator() => Items.GetEnumerator();

	IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

public static class TreeTableExtensions
{
	/// <summary>
	/// Groups the values of the items under their keys, e.g. matters by client id.
	/// </summary>
	public static TreeTable<TSource, TKey, TValue> ToTreeTable<TSource, TKey, TValue>(this IEnumerable<TSource> This, Func<TSource, TKey> GetKey, Func<TSource, TValue> GetValue) where TKey : notnull
		=> new(This, GetKey, null, GetValue);

	/// <inheritdoc cref="ToTreeTable{TSource, TKey, TValue}(IEnumerable{TSource}, Func{TSource, TKey}, Func{TSource, TValue})"/>
	/// <remarks>Keys are matched with Comparer, e.g. ignoring case.</remarks>
	public static TreeTable<TSource, TKey, TValue> ToTreeTable<TSource, TKey, TValue>(this IEnumerable<TSource> This, Func<TSource, TKey> GetKey, IEqualityComparer<TKey> Comparer, Func<TSource, TValue> GetValue) where TKey : notnull
		=> new(This, GetKey, Comparer, GetValue);

	/// <summary>
	/// Groups the values of the items under two keys, e.g. rate class users by rate class, then by user.
	/// </summary>
	public static TreeTable<TSource, TKey1, TKey2, TValue> ToTreeTable<TSource, TKey1, TKey2, TValue>(this IEnumerable<TSource> This, Func<TSource, TKey1> GetKey1, Func<TSource, TKey2> GetKey2, Func<TSource, TValue> GetValue)
		where TKey1 : notnull
		where TKey2 : notnull
		=> new(This, GetKey1, GetKey2, GetValue);

	/// <summary>
	/// Groups the values of the items under three keys, e.g. options by attribute, then parent key, then key.
	/// </summary>
	public static TreeTable<TSource, TKey1, TKey2, TKey3, TValue> ToTreeTable<TSource, TKey1, TKey2, TKey3, TValue>(this IEnumerable<TSource> This, Func<TSource, TKey1> GetKey1, Func<TSource, TKey2> GetKey2, Func<TSource, TKey3> GetKey3, Func<TSource, TValue> GetValue)
		where TKey1 : notnull
		where TKey2 : notnull
		where TKey3 : notnull
		=> new(This, GetKey1, GetKey2, GetKey3, GetValue);
}
