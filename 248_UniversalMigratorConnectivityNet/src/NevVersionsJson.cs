/*
 * Record wrapping a nullable array of NevVersionJson entries.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record NevVersionsJson : JsonRecord
{
	public NevVersionsJson()
	{
	}

	protected NevVersionsJson ( NevVersionsJson original ) : base ( original )
	{
		this.Versions = original.Versions;
	}

	/// <summary>
	/// Nullable, so an unset list stays null rather than becoming an empty array; readers must
	/// check HasValue before using it.
	/// </summary>
	public ImmutableArray<NevVersionJson>? Versions { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder ( DisplayBuilder Builder )
	{
		return base.GetDebuggerDisplayBuilder ( Builder ).Data.AddCount ( this.Versions, "version" );
	}
}
