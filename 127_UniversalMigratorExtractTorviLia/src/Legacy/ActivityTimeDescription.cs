/*
 * Streams rows of the legacy CODETIMES table as ActivityTimeDescription records through
 * LegacyParser.ListAsync. Parser maps each row's columns to a lookup code, value key, display
 * order and description text.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.TorviLia.Legacy;
internal record ActivityTimeDescription
	: LegacyRecord<(string LookupCode, long? ValueKey, long? DisplayOrder)>
{
	public required string? LookupCode { get; init; }
	public required long? ValueKey { get; init; }
	public required long DisplayOrder { get; init; }
	public required string? Value { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base.GetDebuggerDisplayBuilder(Builder).Data.Add(Value);
	}
	private static ActivityTimeDescription Parser(DataReaderParserContext Context)
	{
		// The three key columns are read into locals first, so the same values fill both the tuple
		// Id and the matching properties.
		var LookupCode = Context.TryParseString("MATTER_NO", false);
		var ValueKey = Context.TryParseLong("CODE_KEY");
		var DisplayOrder = Context.TryParseLong("DISPORDER");
		var Result
			= new ActivityTimeDescription
			{
				Id = (LookupCode, ValueKey, DisplayOrder),
				LookupCode = LookupCode,
				ValueKey = ValueKey,
				DisplayOrder = DisplayOrder,
				Value = Context.TryParseString("DESCR"),
			};
		return
			Result;
	}
	public static IAsyncEnumerable<ActivityTimeDescription> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		string Schema,
		CancellationToken Token = default
	)
	{
		// The schema is prefixed directly onto the table name, so it must name the schema that
		// holds the legacy tables.
		var CommandText
			= "SELECT * FROM "
				+ Schema
				+ ".CODETIMES ORDER BY RelationCode ASC";
		return
			LegacyParser.ListAsync(
				ConnectionString,
				ConnectionType,
				Parser,
				CommandText,
				Token
			);
	}
}
