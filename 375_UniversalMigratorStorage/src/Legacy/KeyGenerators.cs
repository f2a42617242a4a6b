using System;
using System.Collections.Generic;
using System.Numerics;

namespace UniversalMigrator.Storage.Legacy;

public static class KeyGenerators
{
    public static KeyGenerator<long> CreateLong()
    {
        return new KeyGenerator_Number<long>();
    }
    public static KeyGenerator<int> CreateInt()
    {
        return new KeyGenerator_Number<int>();
    }
    /// <summary>
    /// Each enumeration creates its own generator, so ids restart every time the sequence is
    /// iterated; the copy made by with is cast back to TInput before it is yielded.
    /// </summary>
    public static async IAsyncEnumerable<TInput> WithKeys<TInput>(this IAsyncEnumerable<TInput> This) where TInput : LegacyRecord<long>
    {
        var Next = CreateLong();

        await foreach (var Item in This.DefaultAwait())
        {
            var Item2 = (TInput)(Item with {Id = Next.Next()});
            yield return Item2;
        }
    }
}
public abstract class KeyGenerator<T> : DisplayClass
{
    protected object Key { get; } = new();
    protected abstract T NextInternal();
    public T Next()
    {
        // Locking on the shared Key object keeps overlapping calls from running NextInternal at
        // the same time.
        lock (Key)
        {
            return NextInternal();
        }
    }
}
internal partial class KeyGenerator_Number<T> : KeyGenerator<T> where T : IAdditionOperators<T, T, T>, INumber<T>
{
    /// <summary>
    /// Starts at default(T), which is zero for numeric types.
    /// </summary>
    protected T Last { get; set; }
}
