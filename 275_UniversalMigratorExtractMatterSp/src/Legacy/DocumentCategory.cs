/*
 * Lists rows of file_folders as DocumentCategory records, each with a lowercased string id and a
 * category code. ListAsync hands its query and the static Parser, as the row factory, to
 * LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Migration.Serialization;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal record DocumentCategory : LegacyRecord<string>
{
	public required string ReferenceCode { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode);
	}

	private static DocumentCategory Parser(DataReaderParserContext Context)
	{
		return new DocumentCategory
		{
			Id = Context.TryParseString(nameof(Id)),
			ReferenceCode = Context.TryParseString("Code")
		};
	}

	public static IAsyncEnumerable<DocumentCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		// The id is lowercased because DocumentFile lowercases the same fwDocumentCategoryLookupId
		// column, which gives both the same case.
		string CommandText = "SELECT LOWER(fwDocumentCategoryLookupId) AS Id, fwDocumentCategoryCode as Code FROM file_folders WITH (NOLOCK)";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, (DataReaderParserFactory<DocumentCategory, DataReaderParserContext>)Parser, CommandText, Token);
	}
}
