/*
 * Reads every row of the legacy Sa_Document_Category table into a DocumentCategory record. Each
 * record holds a reference code and a subject, plus the inherited id and audit fields. ListAsync
 * gives the query and the static Parser to LegacyParser.ListAsync, and the query's aliases match
 * the names Parser reads.
 */
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;


internal record DocumentCategory
    : LegacyBase
    , IEquatable<DocumentCategory>
{
    #region For Parsing

    // Id  ReferenceCode  Subject  Create_By  Create_Date  Modify_By  Modify_Date

    protected override Type EqualityContract => typeof(DocumentCategory);

    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }
    #endregion
    /// <summary>
    /// Passes the reference code and the subject together as one collection expression added to the
    /// base display data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([ReferenceCode, Subject]);
    }


    /// <summary>
    /// The ! on ReferenceCode and Subject only silences the nullable warning. Whatever
    /// TryParseString returns, including null, is stored.
    /// </summary>
    static DocumentCategory Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong("Id"),
            ReferenceCode = Context.TryParseString("ReferenceCode", true)!,
            Subject = Context.TryParseString("Subject", true)!,
            Created_ById = Context.TryParseLong("Created_ById"),
            Created_At = Context.TryParseDateTime("Created_At").OldIsNull(),
            Updated_ById = Context.TryParseLong("Updated_ById"),
            Updated_At = Context.TryParseDateTime("Updated_At").OldIsNull(),
        };
    }

    public static IAsyncEnumerable<DocumentCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Renames the Create_ and Modify_ columns to the Created_ and Updated_ names that Parser
        // expects. There is no WHERE clause, so every category row is listed.
        const string sql
            = """
            Select Id
                , ReferenceCode
                , Subject
                , Create_By as Created_ById
                , Create_Date as Created_At
                , Modify_By as Updated_ById
                , Modify_Date as Updated_At
            from
                Sa_Document_Category
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    /// <summary>
    /// Same shape as the record ToString: the type name, the members, then a closing brace, with a
    /// space before the brace in every case because PrintMembers here returns true.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(DocumentCategory)).Append(" { ");
        if (this.PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// The ", " separator is added only when the base printed members. A null Subject or
    /// ReferenceCode prints as empty text.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        /* Strict code to COPY into classes: this code BEGINS here */
        if (base.PrintMembers(builder))
            builder.Append(", ");
        /* This code Ends here. */

        builder.Append($"ReferenceCode = " + ReferenceCode);
        builder.Append($", Subject = " + Subject);
        return true;
    }
}
