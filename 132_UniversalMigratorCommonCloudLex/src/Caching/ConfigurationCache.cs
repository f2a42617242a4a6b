/*
 * Base for caches that stream one section of the shared configuration response held by Cache; each
 * subclass picks the section by overriding GetValuesAsync(ConfigurationJson).
 */
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public abstract class ConfigurationCache<TKey, TJson> : AsyncDictionary<TKey, TJson>
{
    public required ConfigurationApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<TJson> GetValuesAsync()
    {
        // When Cache.Value is null or not a ConfigurationJson, the sequence ends empty instead of
        // failing.
        if(Cache.Value is not ConfigurationJson Input)
            yield break;

        await foreach(TJson Value in GetValuesAsync(Input).DefaultAwait())
            yield return Value;
    }

    protected abstract IAsyncEnumerable<TJson> GetValuesAsync(ConfigurationJson Input);
}
