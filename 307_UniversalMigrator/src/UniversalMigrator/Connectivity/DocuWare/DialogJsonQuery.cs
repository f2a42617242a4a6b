/*
 * Query part of a dialog, holding the names of its fields.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocuWare;

public record DialogJsonQuery : JsonRecord
{
	public ImmutableArray<string>? Fields
	{
		get;
		init;
	}
}
