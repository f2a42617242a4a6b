/*
 * Turns legacy matter note rows into records that point at their parent matter through MatterId.
 * ListAsync gives the connection, the bj.apb query text and Parser to LegacyParser.ListAsync,
 * which builds the records from the rows it reads.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using a;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Affinity.Legacy;

internal record MatterNote : LegacyRecord<long>
{
	public required long MatterId { get; init; }

	public required string Description { get; init; }

	/// <summary>
	/// Although nullable, it is still required, so the initializer must assign it, and null is an
	/// allowed value.
	/// </summary>
	public required DateTime? Created_At { get; init; }

	public required string Created_ByReference { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The debugger display shows Description in the Data section and Created_ByReference in
		// the Id section of the builder.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description).Id.Add(Created_ByReference);
	}

	private static MatterNote Parser(DataReaderParserContext Context)
	{
		return new MatterNote
		{
			Id = Context.TryParseLong(bj.aoz()),
			MatterId = Context.TryParseLong(bj.aju()),
			Description = Context.TryParseString(bj.acz(), true),
			Created_At = Context.TryParseDateTime(bj.apa()).OldIsNull(),
			Created_ByReference = Context.TryParseString(bj.ake(), true)
		};
	}

	public static IAsyncEnumerable<MatterNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		string sql = bj.apb();
		return LegacyParser.ListAsync<MatterNote>(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}
