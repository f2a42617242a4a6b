/*
 * Reads the ActivityStatus table as a stream of records: ListAsync pairs a two-column query with
 * Parser, and each row's status code comes from its Id rather than from a column.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record ActivityStatus : LegacyRecord<long>
{
	public required string ReferenceCode
	{
		get;
		init;
	}

	public required ActivityStatusCode ActivityStatusCode
	{
		get;
		init;
	}

	protected static ActivityStatus Parser(DataReaderParserContext Context)
	{
		return new ActivityStatus
		{
			Id = Context.Id(0),
			ReferenceCode = Context.ReferenceCode(1),
			ActivityStatusCode = ActivityStatusCodes.parse(new long?(Context.Id(0)))
		};
	}

	public static IAsyncEnumerable<ActivityStatus> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		string text = @"SELECT
  Id,
  ReferenceCode
FROM
  ActivityStatus";
		IAsyncEnumerable<ActivityStatus> async = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, text, Token);
		return async;
	}
}
