namespace UniversalMigrator.Connectivity.LegalServer;

/// <summary>
/// A generic reference to an entity in LegalServer, containing only the ID.
/// Used to reference related entities without embedding their full JSON representation.
/// </summary>
public record IdReferenceJson<TKey, TJson> : IdReferenceJson<TKey> where TJson : JsonBase<TKey>
{
}

/// <summary>
/// Carries only the key, with no extra members beyond the base.
/// </summary>
public record IdReferenceJson<TKey> : JsonBase<TKey>
{
}
