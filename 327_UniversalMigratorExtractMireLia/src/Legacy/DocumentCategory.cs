/*
 * Collects the document category codes as records, one per distinct value. Parser fills both Id
 * and ReferenceCode from the category column named under Database.Document, although the query
 * comes from Database.DocumentCategory.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MireLia.Legacy;

internal record DocumentCategory : LegacyRecord<string>
{
	public required string ReferenceCode { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).
			Data.Add(ReferenceCode);

	private static DocumentCategory Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseString(Database.Document._DOCUMENT_CATEGORY_ID, true),
			ReferenceCode = Context.TryParseString(Database.Document._DOCUMENT_CATEGORY_ID, true)
		};

	public static IAsyncEnumerable<DocumentCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var QueryString = Database.DocumentCategory._QUERY;
		// Distinct relies on record value equality, so rows with the same category code collapse
		// into one record.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryString, Token).Distinct();
	}
}
