/*
 * Streams rows of the AttachmentDetail link table, which ties an attachment to an item of some
 * type and owner, keyed by a four-part tuple built in Parser.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record AttachmentDetail : LegacyRecord<(long AttachId, long ItemTypeId, long ItemId, long ItemOwnerId)>
{
	public required long? AttachmentId
	{
		get;
		init;
	}

	public required long? ItemTypeId
	{
		get;
		init;
	}

	public required long? ItemId
	{
		get;
		init;
	}

	public required long? ItemOwnerId
	{
		get;
		init;
	}

	public required long? FolderId
	{
		get;
		init;
	}

	protected static AttachmentDetail Parser(DataReaderParserContext Context)
	{
		// The four key columns are read once into locals so the same values feed both the tuple Id
		// and the separate properties; for a row (10, 2, 55, 7, 3) the Id is (10, 2, 55, 7).
		long attachmentId = Context.TryParseLong(0);
		long itemTypeId = Context.TryParseLong(1);
		long itemId = Context.TryParseLong(2);
		long itemOwnerId = Context.TryParseLong(3);
		return new AttachmentDetail
		{
			Id = new ValueTuple<long, long, long, long>(attachmentId, itemTypeId, itemId, itemOwnerId),
			AttachmentId = new long?(attachmentId),
			ItemTypeId = new long?(itemTypeId),
			ItemId = new long?(itemId),
			ItemOwnerId = new long?(itemOwnerId),
			FolderId = new long?(Context.TryParseLong(4))
		};
	}

	public static IAsyncEnumerable<AttachmentDetail> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		string text = @"SELECT

  -- AttachmentDetail
  AttachId AS AttachmentId,
  ItemTypeId,
  ItemId,
  ItemOwnerId,
  FolderId
FROM
  AttachmentDetail";
		IAsyncEnumerable<AttachmentDetail> async = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, text, Token);
		return async;
	}
}
