/*
 * Base types for in-memory lookup providers, plus the dictionary lookups they use. CacheBase keeps
 * a MigrationDbContext factory for derived caches. The extensions wrap TryGetValue so that a
 * missing key becomes an exception built by a factory the caller supplies. GetOrThrow returns a
 * value or throws, while GetIfPresentOrThrow returns null when the key formats as blank text. The
 * class and struct versions differ only in their constraint, so the empty result is a null
 * reference in one and an empty Nullable<TValue> in the other.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Storage.InMemory;

public abstract class AsyncLookupProvider : AsyncInitializer;

/// <summary>
/// Exposes the factory from the primary constructor to derived caches as a read-only property.
/// </summary>
public abstract class CacheBase<TFrame>(Func<MigrationDbContext> ContextFactory) : AsyncLookupProvider where TFrame : IHasId<string>
{
    protected Func<MigrationDbContext> ContextFactory { get; } = ContextFactory;
}

public static class LookupProviderExtensions
{
    /// <summary>
    /// GetOrThrow calls this before TryGetValue, which Dictionary rejects for a null key. The
    /// caller's factory builds the exception from a fixed NULL-key message instead.
    /// </summary>
    public static void ThrowIfNullKey<TKey>(TKey  Input, Func<string, Exception> Exception)
    {
        if (Input == null)
        {
            var I2 = "[LookupCallback: Key is NULL!]";

            throw Exception(I2);
        }
    }
}

public static class LookupProviderExtensions_Class
{
    /// <summary>
    /// On a hit the value is returned. On a miss the key is formatted by interpolation, and the
    /// exception is thrown only if that text is not blank. A null key formats as empty, so it
    /// returns null. For example, a missing key 7 throws with the message 7.
    /// </summary>
    [DebuggerHidden]
    public static TValue? GetIfPresentOrThrow<TKey, TValue>([DisallowNull] this IDictionary<TKey, TValue> This, [DisallowNull] TKey Key, [DisallowNull] Func<string, Exception> Exception)
        where TValue : class
    {
        TValue? Output = null;

        if (Key is not null && This.TryGetValue(Key, out var Value))
            Output = Value;
        else
        {
            var I = $"{Key}";

            if (I.IsNotBlank())
                throw Exception(I);
        }

        return Output;
    }

    /// <summary>
    /// Adapts a factory that takes no message by ignoring the key text, so the same blank-key rule
    /// applies.
    /// </summary>
    [DebuggerHidden]
    public static TValue? GetIfPresentOrThrow<TKey, TValue>([DisallowNull] this IDictionary<TKey, TValue> This, [DisallowNull] TKey Key, [DisallowNull] Func<Exception> Exception) where TValue : class
        => This.GetIfPresentOrThrow(Key, _ => Exception());


    /// <summary>
    /// A null key throws with the NULL-key message before any lookup, and a missing key throws with
    /// its own text, so no result here comes from a miss.
    /// </summary>
    [DebuggerHidden]
    public static TValue GetOrThrow<TKey, TValue>([DisallowNull] this IDictionary<TKey, TValue> This, [DisallowNull] TKey Key, [DisallowNull] Func<string, Exception> Exception)
        where TValue : class
    {
        LookupProviderExtensions.ThrowIfNullKey(Key, Exception);

        if (!This.TryGetValue(Key, out var Output))
        {
            var I = $"{Key}";

            throw Exception(I);
        }

        return Output;
    }

    [DebuggerHidden]
    public static TValue GetOrThrow<TKey, TValue>([DisallowNull] this IDictionary<TKey, TValue> This, [DisallowNull] TKey Key, [DisallowNull] Func<Exception> Exception) where TValue : class
        => This.GetOrThrow(Key, _ => Exception());
}

/// <summary>
/// Mirrors the class lookups for value types; callers test HasValue on the Nullable&lt;TValue&gt;
/// result instead of checking for null.
/// </summary>
public static class LookupProviderExtensions_Struct
{
    [DebuggerHidden]
    public static TValue? GetIfPresentOrThrow<TKey, TValue>([DisallowNull] this IDictionary<TKey, TValue> This, [DisallowNull] TKey Key, [DisallowNull] Func<string, Exception> Exception)
        where TValue : struct
    {
        TValue? Output = null;

        if (Key is not null && This.TryGetValue(Key, out var Value))
            Output = Value;
        else
        {
            var I = $"{Key}";

            if (I.IsNotBlank())
                throw Exception(I);
        }

        return Output;
    }

    [DebuggerHidden]
    public static TValue? GetIfPresentOrThrow<TKey, TValue>([DisallowNull] this IDictionary<TKey, TValue> This, [DisallowNull] TKey Key, [DisallowNull] Func<Exception> Exception) where TValue : struct
        => This.GetIfPresentOrThrow(Key, _ => Exception());


    [DebuggerHidden]
    public static TValue GetOrThrow<TKey, TValue>([DisallowNull] this IDictionary<TKey, TValue> This, [DisallowNull] TKey Key, [DisallowNull] Func<string, Exception> Exception)
        where TValue : struct
    {
        LookupProviderExtensions.ThrowIfNullKey(Key, Exception);

        if (!This.TryGetValue(Key, out var Output))
        {
            var I = $"{Key}";

            throw Exception(I);
        }

        return Output;
    }

    [DebuggerHidden]
    public static TValue GetOrThrow<TKey, TValue>([DisallowNull] this IDictionary<TKey, TValue> This, [DisallowNull] TKey Key, [DisallowNull] Func<Exception> Exception) where TValue : struct
        => This.GetOrThrow(Key, _ => Exception());
}
