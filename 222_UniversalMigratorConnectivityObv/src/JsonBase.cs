namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
/// The base class for all types serializable into Json.
/// </summary>
/// <typeparam name="TKey"> The type of <see cref="Id"/>. </typeparam>
public record JsonBase<TKey> : JsonRecord<TKey>
{
}

/// <summary>
/// A reference to another object by its ID.
/// </summary>
/// <typeparam name="TKey"> The type of <see cref="Id"/>. </typeparam>
public record IdReferenceJson<TKey> : JsonBase<TKey>
{
}

/// <summary>
/// A reference to another object by its <see cref="IdReferenceJson{TKey}.Id"/>.
/// </summary>
/// <typeparam name="TKey"> The type of <see cref="Id"/>. </typeparam>
/// <typeparam name="TJson"> The type of object being referenced. </typeparam>
public record IdReferenceJson<TKey, TJson>() : IdReferenceJson<TKey>()
    where TJson : JsonBase<TKey>;
