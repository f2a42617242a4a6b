/*
 * Reads document-file rows from a legacy table whose columns have opaque names and turns each row
 * into a DocumentFile record. The record holds the matter, type and category ids, the file name
 * and path, a drive item id and note text, plus audit times and staff ids. ListAsync's SQL renames
 * the hashed columns to readable aliases and builds the audit values in SQL. It then passes that
 * query and Parser to LegacyParser.ListAsync. Parser looks values up by those aliases, so an alias
 * renamed in the query must be renamed in Parser as well.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.LorraVex.Legacy;

/// <summary>
/// DocumentFile
/// </summary>
internal record DocumentFile : AuditRecord
{
	/// <summary>
	/// Matter_Id
	/// </summary>
	public required long MatterId { get; init; }

	/// <summary>
	/// DocumentType_Id
	/// </summary>
	public required string? DocumentTypeId { get; init; }

	/// <summary>
	/// DocumentCategory_Id
	/// </summary>
	public required string? DocumentCategoryId { get; init; }

	/// <summary>
	/// File_Name
	/// </summary>
	public required string? File_Name { get; init; }

	/// <summary>
	/// File_Path
	/// </summary>
	public required string? File_Path { get; init; }

	/// <summary>
	/// DocumentType_RecID
	/// </summary>
	public required string? DocumentType_Id { get; init; }

	/// <summary>
	/// DocumentCategory_RecID
	/// </summary>
	public required string? DocumentCategory_Id { get; init; }

	/// <summary>
	/// GD_Id
	/// </summary>
	public required string? OneDriveItemId { get; init; }

	/// <summary>
	/// Note_Subject
	/// </summary>
	public required string? Note_Subject { get; init; }

	/// <summary>
	/// Note_Description
	/// </summary>
	public required string? Note_Description { get; init; }

	/// <summary>
	/// Note_Summary
	/// </summary>
	public required string? Note_Summary { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Adds the file name to the base record's debugger display.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(File_Name);
	}

	/// <summary>
	/// Builds one record from the current reader row. Matter_Id is read as a number (0 when absent);
	/// the query's filter is what keeps rows without a matter id out.
	/// </summary>
	private static DocumentFile? Parser(DataReaderParserContext Context)
	{
		// The names passed to the Context calls are the aliases defined in ListAsync's query, not
		// the table's column names. Every string read allows NULL, so a missing value leaves the
		// property null.
		var Result = new DocumentFile
		{
			Id = Context.Id(),
			MatterId = Context.TryParseLong("Matter_Id"),
			DocumentTypeId = Context.TryParseString("DocumentType_Id", AllowNull: true),
			DocumentCategoryId = Context.TryParseString("DocumentCategory_Id", AllowNull: true),
			File_Name = Context.TryParseString("File_Name", AllowNull: true),
			File_Path = Context.TryParseString("File_Path", AllowNull: true),
			DocumentType_Id = Context.TryParseString("DocumentType_Id", AllowNull: true),
			DocumentCategory_Id = Context.TryParseString("DocumentCategory_Id", AllowNull: true),
			OneDriveItemId = Context.TryParseString("GD_Id", AllowNull: true),
			Note_Subject = Context.TryParseString("Note_Subject", AllowNull: true),
			Note_Description = Context.TryParseString("Note_Description", AllowNull: true),
			Note_Summary = Context.TryParseString("Note_Summary", AllowNull: true),
			Created_At = Context.Created_At(),
			Created_By_StaffId = Context.Created_By_StaffId(),
			Updated_At = Context.Updated_At(),
			Updated_By_StaffId = Context.Updated_By_StaffId(),
		};

		return Result;
	}

	/// <summary>
	/// The query and Parser are handed over together; Parser only sees the columns this SELECT
	/// produces, under its aliases.
	/// </summary>
	public static IAsyncEnumerable<DocumentFile> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Created_At takes its month count from one column, its month and day from a second and
		// its base datetime from a third. Example: if Col_H4543 is 2020-01-01, Col_H4697 is
		// 1900-03-15 and Col_H4542 is 1900-01-01 10:30, then datediff gives 1440 months and month
		// minus 1 adds 2, for 1442. The day part adds 14 days to the base, giving 1900-01-15
		// 10:30. Adding 1442 months yields 2020-03-15 10:30. Updated_At repeats this pattern with
		// its own three columns.
		var Query = """
		SELECT
			[Id] = [Hash_Id]
		  , [Matter_Id] = [Col_H4540]
		  , [DocumentType_Id] = [Col_H4544]
		  , [DocumentCategory_Id] = [Col_H4545]
		  , [File_Name] = [Col_H4548]
		  , [File_Path] = [Col_H4549]
		  , [DocumentType_RecID] = [Col_H4551]
		  , [DocumentCategory_RecID] = [Col_H4556]
		  , [GD_Id] = [Col_H8307]
		  , [Note_Subject] = [Col_H4558]
		  , [Note_Description] = [Col_H4559]
		  , [Note_Summary] = [Col_H10727]
		  , [Created_At] = dateadd(m, datediff(m, 0, convert(datetime, [Col_H4543])) + month(convert(datetime, [Col_H4697])) - 1, day(convert(datetime, [Col_H4697])) - 1 + convert(datetime, [Col_H4542]))
		  , [Created_By_StaffId] = coalesce(left(nullif(rtrim([Col_H4541]), ''), charindex('@', nullif(rtrim([Col_H4552]), '')+'@') -1), [Col_H4541]) + '@' + [Col_H4552]
		  , [Updated_At] = dateadd(m, datediff(m, 0, convert(datetime, [Col_H4597])) + month(convert(datetime, [Col_H4698])) - 1, day(convert(datetime, [Col_H4698])) - 1 + convert(datetime, [Col_H4596]))
		  , [Updated_By_StaffId] = coalesce(left(nullif(rtrim([Col_H4595]), ''), charindex('@', nullif(rtrim([Col_H4598]), '')+'@') -1), [Col_H4595]) + '@' + [Col_H4598]
		FROM [dbo].[Table_4536]
		WHERE [Col_H4540] > 0;
		""";

		// The WHERE clause drops rows whose Col_H4540, the source of Matter_Id, is zero, negative
		// or NULL, so every record yielded here has a positive MatterId.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
