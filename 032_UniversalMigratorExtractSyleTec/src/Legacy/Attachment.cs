/*
 * Streams attachment rows as Attachment entities: ListAsync sends a fixed query to
 * LegacyParser.ListAsync together with Parser, which reads each row by column position.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record Attachment : Entity<long>
{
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

	public required string FileName
	{
		get;
		init;
	}

	public required string KeyWords
	{
		get;
		init;
	}

	public required string FileExtension
	{
		get;
		init;
	}

	protected static Attachment Parser(DataReaderParserContext Context)
	{
		return new Attachment
		{
			Id = Context.Id(0),
			Subject = Context.TryParseString(1, FallbackToEmpty: true),
			Description = Context.TryParseString(2, FallbackToEmpty: true),
			FileName = Context.TryParseString(3, FallbackToEmpty: true),
			KeyWords = Context.TryParseString(4, FallbackToEmpty: true),
			FileExtension = Context.TryParseString(5, FallbackToEmpty: true),
			Created_At = Context.Created_At(6),
			Updated_At = Context.Updated_At(7),
			Created_By = Context.Created_By(8),
			Updated_By = 0L
		};
	}

	public static IAsyncEnumerable<Attachment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		// Updated_By is commented out in this query; adding it back would need a matching read at
		// ordinal 9 in Parser.
		string text = @"SELECT

  -- Attachment
  AttachId AS Id,
  Subject,
  Description,
  FileName,
  KeyWords,
  FileExtension,
  Created AS Created_At,
  Modified AS Updated_At,
  OwnerUserId AS Created_By
  -- NULL AS Updated_By,
FROM
  Attachment";
		IAsyncEnumerable<Attachment> async = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, text, Token);
		return async;
	}
}
