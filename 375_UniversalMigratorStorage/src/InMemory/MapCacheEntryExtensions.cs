/*
 * Flattens entries into key/value pairs, unwrapping Box fields and dropping any entry whose needed
 * box is null. The three methods differ only in which side is boxed. Each is a lazy iterator, so
 * the selectors run only when the result is enumerated.
 */
namespace UniversalMigrator.Storage.InMemory;


internal static class MapCacheEntryExtensions
{
	public static IEnumerable<KeyValuePair<TKey, TValue>> UnboxKey<TInput, TKey, TValue>
	(
		this IEnumerable<TInput>  This,
		Func<TInput, Box<TKey>?> GetKey,
		Func<TInput, TValue>     GetValue
	)
	{
		foreach (var Entry in This)
		{
			var Key = GetKey(Entry);
			if (Key is not null)
			{
				yield return KeyValuePair.Create(Key.Value, GetValue(Entry));
			}
		}
	}

	public static IEnumerable<KeyValuePair<TKey, TValue>> UnboxValue<TInput, TKey, TValue>
	(
		this IEnumerable<TInput> This,
		Func<TInput, TKey>       GetKey,
		Func<TInput, Box<TValue>?> GetValue
	)
	{
		foreach (var Entry in This)
		{
			var Value = GetValue(Entry);

			if (Value is not null)
			{
				var Key = GetKey(Entry);

				// Unlike the other two methods, this also drops a box whose inner value is null.
				if (Value.Value is not null)
				{
					yield return KeyValuePair.Create(Key, Value.Value);
				}
			}
		}
	}

	public static IEnumerable<KeyValuePair<TKey, TValue>> UnboxKeyValue<TInput, TKey, TValue>
	(
		this IEnumerable<TInput>          This,
		Func<TInput, Box<TKey>?>   GetKey,
		Func<TInput, Box<TValue>?> GetValue
	)
	{
		foreach (var Entry in This)
		{
			var Key = GetKey(Entry);

			if (Key is not null)
			{
				// The value selector is called only after the key box is known to be present.
				var Value = GetValue(Entry);

				if (Value is not null)
				{
					yield return KeyValuePair.Create(Key.Value, Value.Value);
				}
			}
		}
	}

}
