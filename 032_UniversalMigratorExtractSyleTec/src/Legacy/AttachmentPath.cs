/*
 * Builds a lookup from folder Id to Subject out of AttachmentFolder, plus one extra entry.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record AttachmentPath : LookupTable
{
	protected static AttachmentPath Parser(DataReaderParserContext Context)
	{
		return new AttachmentPath
		{
			Id = Context.Id(0),
			Subject = Context.TryParseString(1, FallbackToEmpty: true)
		};
	}

	public static IAsyncEnumerable<AttachmentPath> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		// UNION ALL appends a row with Id -1 and an empty Subject, so a lookup for key -1 finds an
		// entry rather than none.
		string text = @"SELECT

AttachmentFolder.Id AS Id,
Subject
FROM AttachmentFolder
UNION ALL
SELECT
  -1 AS Id,
  '' AS Subject";
		IAsyncEnumerable<AttachmentPath> async = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, text, Token);
		return async;
	}
}
