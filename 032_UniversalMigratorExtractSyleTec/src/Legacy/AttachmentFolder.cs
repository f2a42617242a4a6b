/*
 * Streams attachment folder rows, each with its item type, parent folder and text fields, through
 * LegacyParser.ListAsync using Parser's positional reads.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record AttachmentFolder : LegacyRecord<long>
{
	public required long? ItemTypeId
	{
		get;
		init;
	}

	public required long? ParentId
	{
		get;
		init;
	}

	public required string Subject
	{
		get;
		init;
	}

	public required string Description
	{
		get;
		init;
	}

	protected static AttachmentFolder Parser(DataReaderParserContext Context)
	{
		return new AttachmentFolder
		{
			Id = Context.Id(0),
			ItemTypeId = new long?(Context.TryParseLong(1)),
			ParentId = new long?(Context.TryParseLong(2)),
			Subject = Context.TryParseString(3, FallbackToEmpty: true),
			Description = Context.TryParseString(4, FallbackToEmpty: true)
		};
	}

	public static IAsyncEnumerable<AttachmentFolder> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		string text = @"SELECT

  -- AttachmentFolder
  Id,
  ItemTypeId,
  ParentId,
  Subject,
  Description
FROM
  AttachmentFolder";
		IAsyncEnumerable<AttachmentFolder> async = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, text, Token);
		return async;
	}
}
