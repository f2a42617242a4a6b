/*
 * Streams the Document table as Document records, translating the table's own column names, such
 * as DocCategory_id and Create_User, into the record's properties. Parser reads one row and
 * combines separate date and time columns for the creation timestamp. ListAsync runs Parser
 * through LegacyParser and then through WhereIdIsNotDefaultAsync.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

[DebuggerDisplay($"{{{nameof(GetDebuggerDisplayBuilder)}.{nameof(DisplayBuilder.Display)},nq}}")]
internal record Document : LegacyBase<Int64>
{
    public required Int64? DocumentCategoryId { get; init; }

    public required Int64? ContactId { get; init; }

    public required string MatterId { get; init; }

    public required Int64? DisplayOrder { get; init; }

    public required string FileName { get; init; }

    public required string FilePath { get; init; }

    public required Boolean IsDeleted { get; init; }

    public required Boolean IsPrivate { get; init; }

    public required Int64? Created_By_Id { get; init; }

    public required DateTime? Created_At { get; init; }

    /// <summary>
    /// Read from ArchiveDate as a date only, with no time part.
    /// </summary>
    public required DateOnly? Date_Archived { get; init; }

    public required DateOnly? Updated_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(FileName);
    }

    /// <summary>
    /// Column names are string literals because they differ from the property names; for example,
    /// Create_User feeds Created_By_Id. DocCategory_id and Contact_Id pass through DefaultIsNull
    /// with 0L, while DisplayOrder and Create_User take TryParseLong's result directly. Created_At
    /// is built from both Create_Date and Create_Time, and all three dates pass through OldIsNull.
    /// </summary>
    private static Document Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong(nameof(Id)),
            DocumentCategoryId = Context.TryParseLong("DocCategory_id").DefaultIsNull(0L),
            ContactId = Context.TryParseLong("Contact_Id").DefaultIsNull(0L),
            MatterId = Context.TryParseString("Matter_Id", true),
            DisplayOrder = Context.TryParseLong("DisplayOrder"),
            IsDeleted = Context.TryParseBool("IsDeleted"),
            IsPrivate = Context.TryParseBool("IsPrivate"),
            FileName = Context.TryParseString("FileName", true),
            FilePath = Context.TryParseString("FilePath", true),
            Created_By_Id = Context.TryParseLong("Create_User"),
            Created_At = Context.TryParseCustomDateTime("Create_Date", "Create_Time").OldIsNull(),
            Updated_At = Context.TryParseCustomDate("ModDate").OldIsNull(),
            Date_Archived = Context.TryParseCustomDate("ArchiveDate").OldIsNull(),
            Raw_Content = Context.TryParseAllValues()
        };
    }

    public static IAsyncEnumerable<Document> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SelectQuery = "SELECT * FROM Document";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectQuery, Token)
            .WhereIdIsNotDefaultAsync();
    }
}
