/*
 * Links one item to one folder, as read from the dftx table. Parser takes the activity id as Id,
 * plus a folder id and an item id. ListAsync returns either the rows of one document, ordered by
 * folder id, or every row ordered by document and then folder.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.IManage.Legacy;

internal record DocumentLocation : LegacyRecord<long>
{
	public required long FolderId { get; init; }
	public required long ItemId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddExpression(FolderId, nameof(FolderId))
			.Data.AddExpression(ItemId, nameof(ItemId));
	}

	private static DocumentLocation Parser(DataReaderParserContext Context)
	{
		return new DocumentLocation()
		{
			Id = Context.TryParseLong(LibraryStrings.Columns_ActivityId),
			FolderId = Context.TryParseLong(LibraryStrings.DocumentFolder_8Columns_Id),
			ItemId = Context.TryParseLong(LibraryStrings.Columns_ItemId),
		};
	}

	/// <summary>
	/// Matches DocumentId against dftx.omnidocnum, so a document filed in several folders yields
	/// one row per folder.
	/// </summary>
	public static IAsyncEnumerable<DocumentLocation> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, long DocumentId, CancellationToken Token = default)
	{
		var Query = /*lang=sql*/$"SELECT * FROM dftx WHERE omnidocnum = {DocumentId} ORDER BY omnifolderID";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}

	public static IAsyncEnumerable<DocumentLocation> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Ordering by omnidocnum first keeps the rows of each document together in the stream.
		var Query = /*lang=sql*/"SELECT * FROM dftx ORDER BY omnidocnum, omnifolderID";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
