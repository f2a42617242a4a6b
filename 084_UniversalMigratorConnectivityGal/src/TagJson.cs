using System.Text.Json.Serialization;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>Represents the fields associated with Tag data.</summary>
public record TagJson : JsonBase, IEquatable<TagJson>
{
	/// <summary>The record's name.</summary>
	public string Name { get; init; }
	/// <summary>The record's status.</summary>
	public long Status { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Name);
}
