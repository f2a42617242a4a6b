/*
 * Reads matter location rows from a legacy database into immutable records. ListAsync passes the
 * connection details, the query text from bj.aow and the private Parser to LegacyParser.ListAsync,
 * which uses Parser to build records from the rows it reads.
 */
using System.Collections.Generic;
using System.Threading;
using a;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Affinity.Legacy;

internal record MatterLocation : LegacyRecord<long>
{
	public required string Subject { get; init; }

	public required string Description { get; init; }

	public required string LocationType { get; init; }

	public required string Updated_By_UserReferenceCode { get; init; }

	/// <summary>
	/// Adds Subject to whatever the base record already puts in the debugger display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
	}

	/// <summary>
	/// Every property is required, so this initializer must assign each one; a new property without
	/// a column read here will not compile.
	/// </summary>
	private static MatterLocation Parser(DataReaderParserContext Context)
	{
		return new MatterLocation
		{
			Id = Context.TryParseLong(bj.aos()),
			Subject = Context.TryParseString(bj.aot(), true),
			Description = Context.TryParseString(bj.aou(), true),
			LocationType = Context.TryParseString(bj.aov(), true),
			Updated_By_UserReferenceCode = Context.ModBy(bj.anp())
		};
	}

	public static IAsyncEnumerable<MatterLocation> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		string sql = bj.aow();
		return LegacyParser.ListAsync<MatterLocation>(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}
