/*
 * Holds one audit entry for a document version: who acted, when and which action. Parser maps a
 * reader row, turning the numeric type through DocumentHistoryTypes.Parse. Both ListAsync
 * overloads stream rows through LegacyParser.ListAsync ordered by user_time.
 */
using System.Diagnostics.CodeAnalysis;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.IManage.Legacy;

internal record DocumentHistory : LegacyRecord<long>
{
	public required long DocumentId { get; init; }
	public required long Version { get; init; }
	public required DocumentHistoryType Type { get; init; }
	public required DateTime Date { get; init; }
	public required string? UserId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Type)
			.Data.Add(Date)
			.Postfix.Add(UserId);
	}

	/// <summary>
	/// Id comes from the activity id column, not from a document key.
	/// </summary>
	public static DocumentHistory Parser(DataReaderParserContext Context)
	{
		return new DocumentHistory()
		{
			Id = Context.TryParseLong(LibraryStrings.Columns_ActivityId),
			DocumentId = Context.TryParseLong(LibraryStrings.Columns_DocumentId),
			Version = Context.TryParseLong(LibraryStrings.Columns_Version),
			Date = Context.TryParseDateTime(LibraryStrings.Columns_Date),
			Type = DocumentHistoryTypes.Parse(Context.TryParseLong(LibraryStrings.Columns_Type)),
			UserId = Context.TryParseString(LibraryStrings.Columns_UserId),
		};
	}

	public static IAsyncEnumerable<DocumentHistory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, long DocNum, CancellationToken Token = default)
	{
		// The table name is "dms" joined to LibraryStrings.Audit; ascending user_time returns a
		// document's entries oldest first.
		var Query = /*lang=sql*/$"SELECT * FROM dms{LibraryStrings.Audit} WHERE omnidocnum = {DocNum} ORDER BY user_time";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}

	public static IAsyncEnumerable<DocumentHistory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Reads every document's entries in one time-ordered stream, so entries of different
		// documents are interleaved.
		var Query = /*lang=sql*/$"SELECT * FROM dms{LibraryStrings.Audit} ORDER BY user_time";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
