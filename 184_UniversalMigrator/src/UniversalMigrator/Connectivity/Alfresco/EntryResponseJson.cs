using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// Represents the schema of an unparameterised singular resource response.
/// </summary>
public record EntryResponseJson : ResponseJson;

/// <summary>
/// Represents the schema of a parameterised singular resource response.
/// </summary>
/// <typeparam name="T">The dataset type.</typeparam>
public record EntryResponseJson<T> : EntryResponseJson
{
	/// <summary>
	/// Gets the singular resource.
	/// </summary>
	public T Entry { get; init; } = default!;
}
