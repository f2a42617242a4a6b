using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cal;

/// <summary>
/// Generic id base shared by the API's data models.
/// </summary>
public record JsonBase<T> : JsonRecord<T>
{
}

/// <summary>
/// A reference to another object by its id.
/// </summary>
public record IdReferenceJson<TKey> : JsonBase<TKey>
{
}

/// <summary>
/// A reference to another object of type TJson by its id.
/// </summary>
public record IdReferenceJson<TKey, TJson> : IdReferenceJson<TKey>
	where TJson : JsonBase<TKey>;
