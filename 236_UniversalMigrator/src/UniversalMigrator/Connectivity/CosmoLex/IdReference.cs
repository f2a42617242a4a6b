namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// A record that represents an id reference from JSON. Implements <see cref="IHasId"/>.
/// </summary>
public record IdReference<TKey> : JsonBase<TKey>
{
}

/// <summary>
/// A record that represents an id reference from JSON. Implements <see cref="IHasId"/>.
/// </summary>
public record IdReference<TKey,
    TType> : IdReference<TKey>
{
}
