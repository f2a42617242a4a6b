/*
 * Maps a JSON object holding a name, abbreviation, ordering and visibility flags onto an init-only
 * record. Each property binds to the exact key in its JsonPropertyName, and all of them are
 * required, so deserialization needs every key to be present.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel;

public record CustomProjectTypeJson : JsonBase<long>
{
	[JsonPropertyName( "OrgID" )]
	public required long OrgId { get; init; }

	[JsonPropertyName( "Name" )]
	public required string Name { get; init; }

	[JsonPropertyName( "Abbreviation" )]
	public required string Abbreviation { get; init; }

	[JsonPropertyName( "IsFavorite" )]
	public required bool IsFavorite { get; init; }

	[JsonPropertyName( "Position" )]
	public required long Position { get; init; }

	[JsonPropertyName( "IsVisible" )]
	public required bool IsVisible { get; init; }

	[JsonPropertyName( "AutoAssignedPersonTypeID" )]
	public required long? AutoAssignedPersonTypeId { get; init; }

	/// <summary>
	/// Extends the base record's debugger text with Name and the IsVisible flag.
	/// </summary>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder( System.DisplayBuilder Builder )
	{
		return base.GetDebuggerDisplayBuilder( Builder ).Data.Add( Name ).Status.IsVisible( IsVisible );
	}
}
