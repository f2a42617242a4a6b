/*
 * Reads legacy practice areas, each with a group label and last-update details. Parser maps the
 * current row to a record, and ListAsync passes it with the bj.apo query text to
 * LegacyParser.ListAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using a;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Affinity.Legacy;

internal record PracticeArea : LegacyRecord<long>
{
	public required string Subject { get; init; }

	public required string TypeGroup { get; init; }

	public required string Updated_By_UserReferenceCode { get; init; }

	public required DateTime? Updated_At { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
	}

	private static PracticeArea Parser(DataReaderParserContext Context)
	{
		// The Id and Subject columns come from the same bj calls that PracticeAreaGroup's parser
		// uses. The updater column is the same one MatterLocation reads through ModBy.
		return new PracticeArea
		{
			Id = Context.TryParseLong(bj.aam()),
			Subject = Context.TryParseString(bj.aan(), true),
			TypeGroup = Context.TryParseString(bj.apn(), true),
			Updated_At = Context.Mod_Date(bj.adw()),
			Updated_By_UserReferenceCode = Context.ModBy(bj.anp())
		};
	}

	public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		string sql = bj.apo();
		return LegacyParser.ListAsync<PracticeArea>(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}
