using System.Text.Json;

namespace UniversalMigrator.Connectivity.LegalServer;

/// <summary>
/// Base class for Legal Server JSON entities.
/// </summary>
public record JsonBase<TKey> : JsonRecord<TKey>
{
}

public record UuidBase<TKey> : JsonBase<TKey>, IHasUuid
{
	/// <summary>
	/// Declared nullable here so derived records can override it with a non-null contract.
	/// </summary>
	public virtual string? Uuid { get; init; } = null!;
}
