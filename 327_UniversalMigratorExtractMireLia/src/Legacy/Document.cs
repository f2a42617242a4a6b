/*
 * Turns the rows of a legacy document query into immutable Document records and streams them
 * asynchronously. Parser maps one reader row to one record by reading each column through its
 * Database.Document constant. ListAsync passes Parser and the query to LegacyParser.ListAsync,
 * which owns the connection and the iteration. The debugger display adds the description, the
 * category and the active status to the base record's text.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MireLia.Legacy;

internal record Document : LegacyRecord<long>
{
	/// <summary>
	/// True when the source row's deleted flag is false, since Parser stores the negation of that
	/// column.
	/// </summary>
	public required bool IsActive { get; init; }

	public required long Matter_Id { get; init; }

	public required string Document_Category_Id { get; init; }

	public required string Description { get; init; }

	public required string Doc_Folder { get; init; }

	public required string Doc_Name { get; init; }

	public required string FileNameExtension { get; init; }

	public required long Doc_Size { get; init; }

	public required DateTime? Created_At { get; init; }

	public required string Created_By { get; init; }

	public required DateTime? Updated_At { get; init; }

	public required string Updated_By { get; init; }

	/// <summary>
	/// Chains onto the base display, so the Id and any base details stay in front of these three
	/// values.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).
			Data.Add(Description).
			Type.Add(Document_Category_Id).
			Status.Add
				(IsActive);

	/// <summary>
	/// Both timestamps pass through OldIsNull after parsing, which is why they are nullable, while
	/// the size and matter id use the long parser.
	/// </summary>
	private static Document Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong(Database.Document._ID),
			IsActive = !Context.TryParseBool(Database.Document._ISDELETED),
			Matter_Id = Context.TryParseLong(Database.Document._MATTER_ID),
			Description = Context.TryParseString(Database.Document._DESCRIPTION, true),
			Document_Category_Id = Context.TryParseString(Database.Document._DOCUMENT_CATEGORY_ID, true),
			Doc_Folder = Context.TryParseString(Database.Document._DOC_FOLDER, true),
			Doc_Name = Context.TryParseString(Database.Document._DOC_NAME, true),
			FileNameExtension = Context.TryParseString(Database.Document._DOC_EXT, true),
			Doc_Size = Context.TryParseLong(Database.Document._DOC_SIZE),
			Created_At = Context.TryParseDateTime(Database.Document._CREATED_DATE).OldIsNull(),
			Created_By = Context.TryParseString(Database.Document._CREATED_BY, true),
			Updated_At = Context.TryParseDateTime(Database.Document._CHANGED_DATE).OldIsNull(),
			Updated_By = Context.TryParseString(Database.Document._CHANGED_BY, true)
		};

	/// <summary>
	/// Nothing runs here until the caller enumerates, and the token is handed on so the caller can
	/// cancel a long extraction.
	/// </summary>
	public static IAsyncEnumerable<Document> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var QueryString = Database.Document._QUERY;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryString, Token);
	}
}
