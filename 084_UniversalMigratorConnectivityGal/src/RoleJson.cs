using System.Text.Json.Serialization;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>Represents the fields associated with Role data.</summary>
public record RoleJson : JsonBase, IEquatable<RoleJson>
{
	/// <summary>The record's name.</summary>
	public string Name { get; init; }
	/// <summary>The record's description.</summary>
	public string Description { get; init; }
	/// <summary>The record's status.</summary>
	public long Status { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Name);
}
