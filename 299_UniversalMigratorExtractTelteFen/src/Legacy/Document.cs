/*
 * Reads document rows from the legacy Docu2Matter table and turns each into a Document record. The
 * query has no filter, so rows flagged as deleted are returned too, with IsDeleted set. ListAsync
 * pairs the query with the static Parser and lets LegacyParser.ListAsync stream the results.
 * Parser reads columns by the query's aliases, so the query and the parser must stay in step.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;


/// <summary>
/// Id and the audit fields come from LegacyBase. The properties declared here are required and
/// init-only.
/// </summary>
internal record Document
    : LegacyBase
    , IEquatable<Document>
{
    #region For Parsing

    // a.Id  a.isDelete  a.Matter_Id  a.DocCategory_Id  a.orginalName  a.Description  a.PathFolderName  a.OriginalPath  a.BasicFolderName  a.Comment
    // a.Create_By  a.Create_Date  a.Modify_By  a.Modify_Date

    protected override Type EqualityContract => typeof(Document);

    public required bool IsDeleted { get; init; }
    public required long? Matter_Id { get; init; }
    public required long? Category_Id { get; init; }
    public required string FullName { get; init; }
    public required string Description { get; init; }
    public required string PathFolder { get; init; }
    public required string FullPath { get; init; }
    public required string? Folder { get; init; }
    public required string? Comment { get; init; }
    #endregion

    /// <summary>
    /// The postfix formats use composite-format syntax, where doubled braces are literal braces
    /// around placeholder {0}. A matter id of 12 would therefore read Matter:{12}.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Description)
            .Data.Add(this.FullPath)
            .Postfix.AddExpression(this.Matter_Id, "Matter:{{{0}}}")
            .Postfix.AddExpression(this.Category_Id, "Category:{{{0}}}");
    }

    /// <summary>
    /// Matter_Id and Category_Id pass through DefaultIsNull with 0, unlike Id and the audit ids.
    /// FullName, FullPath, Description and PathFolder use ! only to silence the nullable warning,
    /// so these non-nullable properties can still hold null at runtime.
    /// </summary>
    static Document Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong("Id"),
            IsDeleted = Context.TryParseBool("IsDeleted"),
            Matter_Id = Context.TryParseLong("Matter_Id").DefaultIsNull(0),
            Category_Id = Context.TryParseLong("Category_Id").DefaultIsNull(0),
            FullName = Context.TryParseString("FullName", true)!,
            FullPath = Context.TryParseString("FullPath", true)!,
            Description = Context.TryParseString("Description", true)!,
            PathFolder = Context.TryParseString("PathFolder", true)!,
            Folder = Context.TryParseString("Folder", true),
            Comment = Context.TryParseString("Comment", true),
            Created_ById = Context.TryParseLong("Created_ById"),
            Created_At = Context.TryParseDateTime("Created_At").OldIsNull(),
            Updated_ById = Context.TryParseLong("Updated_ById"),
            Updated_At = Context.TryParseDateTime("Updated_At").OldIsNull(),
        };
    }

    public static IAsyncEnumerable<Document> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Aliases rename the legacy columns to the names Parser reads. For example, orginalName
        // becomes FullName, OriginalPath becomes FullPath and DocCategory_Id becomes Category_Id.
        const string sql
            = """
            Select Id
                , isDelete as IsDeleted
                , Matter_Id
                , DocCategory_Id as Category_Id
                , orginalName as FullName
                , Description
                , PathFolderName as PathFolder
                , OriginalPath as FullPath
                , BasicFolderName as Folder
                , Comment
                , Create_By as Created_ById
                , Create_Date as Created_At
                , Modify_By as Updated_ById
                , Modify_Date as Updated_At
            from
                Docu2Matter
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    /// <summary>
    /// Writes the type name, the members from PrintMembers, then a closing brace. PrintMembers here
    /// returns true in every case, so a space always comes before the brace.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(Document)).Append(" { ");
        if (this.PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Base members come first, followed by ", " only when the base wrote something. Null ids and
    /// strings print as empty text after their labels.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        /* Strict code to COPY into classes: this code BEGINS here */
        if (base.PrintMembers(builder))
            builder.Append(", ");
        /* This code Ends here. */

        builder.Append($"IsDeleted = " + IsDeleted.ToString());
        builder.Append($", Matter_Id = " + Matter_Id.ToString());
        builder.Append($", Category_Id = " + Category_Id.ToString());
        builder.Append($", FullName = " + FullName);
        builder.Append($", Description = " + Description);
        builder.Append($", PathFolder = " + PathFolder);
        builder.Append($", FullPath = " + FullPath);
        builder.Append($", Folder = " + Folder);
        builder.Append($", Comment = " + Comment);
        return true;
    }
}
