/*
 * Reads legacy practice area groups, which are keyed by a string Id instead of the long key used
 * by the other records. It follows the same Parser and LegacyParser.ListAsync pattern, with the
 * bj.apq query text.
 */
using System.Collections.Generic;
using System.Threading;
using a;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Affinity.Legacy;

internal record PracticeAreaGroup : LegacyRecord<string>
{
	public required string Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
	}

	private static PracticeAreaGroup Parser(DataReaderParserContext Context)
	{
		return new PracticeAreaGroup
		{
			Id = Context.TryParseString(bj.aam(), true),
			Subject = Context.TryParseString(bj.aan(), true)
		};
	}

	public static IAsyncEnumerable<PracticeAreaGroup> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		string sql = bj.apq();
		return LegacyParser.ListAsync<PracticeAreaGroup>(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}
