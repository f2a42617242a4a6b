/*
 * Reads note text tied to matters from the matter_value table and turns each row into a MatterNote
 * record. It uses the same query, Parser and LegacyParser.ListAsync path as the other legacy
 * records.
 */
using System.Data.Common;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Legacy;

internal record MatterNote : LegacyRecord<long>
{
	public required string? Matter_RpKey { get; init; }
	public required string? Description { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);
	
	
	
	
	private static MatterNote Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(nameof(Id)),
		
		Matter_RpKey = Context.TryParseString(nameof(Matter_RpKey), true),
		Description = Context.TryParseString(nameof(Description), true)
	};
	
	
	
	
	
	public static IAsyncEnumerable<MatterNote> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The query reads only rows whose MemoryType is 1, and MatterID is aliased to Matter_RpKey
		// so that Parser can find it by name.
		const string SQL = /*lang=sqlite*/ """
			SELECT
				matter_value.id,
				matter_value.MatterID AS "Matter_RpKey",
				matter_value.Description
			FROM matter_value
			WHERE matter_value.MemoryType = 1 /* compCursor */;
			""";
		
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
