/*
 * Reads document location rows from docs_location_tracking into records that tie a stored file
 * path to a matter, user, contact and document category, along with a title, a note and several
 * dates. The query builds the full path in SQL and keeps only rows where that path is non-empty.
 * Parser then maps each row using the query's column names and aliases. ListAsync streams the
 * results through LegacyParser, and ToString and PrintMembers produce a record-style text listing
 * of every field.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
internal record DocumentFile : LegacyRecord<long>
{
    /// <summary>
    /// Docs_Location_Tracking.Matter_No
    /// </summary>
    public required string Matter_ReferenceCode { get; init; }

    /// <summary>
    /// Docs_Location_Tracking.User_No
    /// </summary>
    public required string User_ReferenceCode { get; init; }

    /// <summary>
    /// Docs_Location_Tracking.RP_Key
    /// </summary>
    public required string Contact_RpKey { get; init; }

    /// <summary>
    /// Docs_Location_Tracking.Category
    /// </summary>
    public required string DocumentCategory_RpKey { get; init; }

    /// <summary>
    /// Docs_Location_Tracking.X_Doc_Path + Docs_Location_Tracking.X_Doc_Filename
    /// </summary>
    public required string ContentPath { get; init; }

    /// <summary>
    /// Docs_Location_Tracking.Long_Doc_Title
    /// </summary>
    public required string Description { get; init; }

    /// <summary>
    /// Docs_Location_Tracking.Note
    /// </summary>
    public required string Comments { get; init; }

    /// <summary>
    /// Docs_Location_Tracking.Access_Date
    /// </summary>
    public required DateTime? Created_At_Local { get; init; }

    /// <summary>
    /// Docs_Location_Tracking.Doc_Mod_Date
    /// </summary>
    public required DateTime? Updated_At_Local { get; init; }

    /// <summary>
    /// Docs_Location_Tracking.Doc_Date
    /// </summary>
    public required DateOnly Date { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger display puts the content path in the Data section and the description in
        // the Postfix section, after the base display.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(ContentPath)
            .Postfix
            .Add(Description);
    }

    /// <summary>
    /// The names used here must match the query: "FullPath" and "Description" are aliases, while
    /// "Category" is the raw column stored in DocumentCategory_RpKey. Each timestamp is read with
    /// two column names, such as Access_Date together with Doc_Mod_Date. Date is a non-nullable
    /// DateOnly, unlike the two timestamps.
    /// </summary>
    private static DocumentFile Parser(DataReaderParserContext Context)
    {
        return new DocumentFile
        {
            Id = Context.TryParseLong("id"),
            Matter_ReferenceCode = Context.TryParseString("Matter_No", true),
            Contact_RpKey = Context.TryParseString("RP_Key", true),
            User_ReferenceCode = Context.TryParseString("User_No", true),
            DocumentCategory_RpKey = Context.TryParseString("Category", true),
            ContentPath = Context.TryParseString("FullPath", true),
            Date = Context.TryParseDateOnly("Doc_Date"),
            Created_At_Local = Context.TryParseDateTime("Access_Date", "Doc_Mod_Date")
                .OldIsNull(),
            Updated_At_Local = Context.TryParseDateTime("Doc_Mod_Date", "Doc_Date")
                .OldIsNull(),
            Description = Context.TryParseString("Description", true),
            Comments = Context.TryParseString("Note", true),
        };
    }

    public static IAsyncEnumerable<DocumentFile> ListAsync
        (string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
        )
    {
        // The || operator adds no separator, so path 'C:\Docs\' and file name 'a.pdf' give
        // 'C:\Docs\a.pdf'. In SQLite a NULL on either side makes FullPath NULL, and NULL <> '' is
        // not true, so those rows are dropped along with rows where the path is empty. The WHERE
        // clause relies on SQLite accepting a select alias.
        const string Body = /*lang=sqlite*/
            """
            select
                "id",
                "Matter_No",
                "RP_Key",
                "User_No",
                "Category",
                "X_Doc_Path" || "X_Doc_Filename" as "FullPath",
                "Doc_Date",
                "Access_Date",
                "Doc_Mod_Date",
                "Long_Doc_Title" as "Description",
                "Note"
            from
                "docs_location_tracking"
            where
                "FullPath" <> ''
            """;

        // The only filtering is the SQL WHERE clause; every remaining row becomes a record.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Body, Token);
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("DocumentFile")
            .Append(" { ");
        // The space is appended only when members were printed; this override always prints them.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The ", " separator is written only when the base record printed members, which avoids a
        // leading comma.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }


        builder.Append("Matter_ReferenceCode")
            .Append(" = ")
            .Append(this.Matter_ReferenceCode);

        builder.Append(", ")
            .Append("User_ReferenceCode")
            .Append(" = ")
            .Append(this.User_ReferenceCode);

        builder.Append(", ")
            .Append("Contact_RpKey")
            .Append(" = ")
            .Append(this.Contact_RpKey);

        builder.Append(", ")
            .Append("DocumentCategory_RpKey")
            .Append(" = ")
            .Append(this.DocumentCategory_RpKey);

        builder.Append(", ")
            .Append("ContentPath")
            .Append(" = ")
            .Append(this.ContentPath);

        builder.Append(", ")
            .Append("Description")
            .Append(" = ")
            .Append(this.Description);

        builder.Append(", ")
            .Append("Comments")
            .Append(" = ")
            .Append(this.Comments);

        // A null timestamp is passed to Append as a null object and adds no text, so a missing
        // value prints as "Created_At_Local = " with nothing after it.
        builder.Append(", ")
            .Append("Created_At_Local")
            .Append(" = ")
            .Append(this.Created_At_Local);

        builder.Append(", ")
            .Append("Updated_At_Local")
            .Append(" = ")
            .Append(this.Updated_At_Local);

        // Date is appended through its ToString, so its format follows the current culture.
        builder.Append(", ")
            .Append("Date")
            .Append(" = ")
            .Append(this.Date);

        // Always true, because every field above is written unconditionally.
        return true;
    }
}
