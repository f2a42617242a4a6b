/*
 * Reads every row of the legacy [Matter Comms] table and turns each into an immutable
 * Communication record. ListAsync builds the query and hands it, with the Parser delegate, to
 * LegacyParser.ListAsync, which streams the rows and calls Parser once per row. Parser splits the
 * recipient columns on semicolons and the attachment column on commas, then removes duplicates and
 * blank entries. Dates pass through OldIsNull before they are stored.
 */
using System.Collections.Immutable;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MireLia.Legacy;

internal partial record Communication : LegacyRecord<long>
{
    public required long Matter_Id { get; init; }
    public required string Subject { get; init; }
    public required string Sender { get; init; }
    public required DateTime? Date_From { get; init; }
    /// <summary>
    /// Distinct runs before the blank filter and compares strings exactly, so two addresses that
    /// differ only in letter case are both kept.
    /// </summary>
    public required ImmutableArray<string> To { get; init; }
    public required ImmutableArray<string> CC { get; init; }
    /// <summary>
    /// Filled from the CommCCO column, which the query renames to comm_BCC.
    /// </summary>
    public required ImmutableArray<string> BCC { get; init; }
    /// <summary>
    /// Split on commas, unlike the recipient lists, which are split on semicolons.
    /// </summary>
    public required ImmutableArray<string> Attachments { get; init; }
    public required DateTime? Created_At { get; init; }
    public required string Created_By { get; init; }
    public required DateTime? Updated_At { get; init; }
    public required string Updated_By { get; init; }

    /// <summary>
    /// Appends Subject to the display text that the base record builds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
               .Data.Add(Subject);

    private static Communication Parser(DataReaderParserContext Context) => new()  //Parse each Communication row into its respective parts.
    {
        Id = Context.TryParseLong(DB_Analysis.comm_Id),
        Matter_Id = Context.TryParseLong(DB_Analysis.matter_Id),
        Subject = Context.TryParseString(DB_Analysis.comm_Subject),
        Date_From = Context.TryParseDateTime(DB_Analysis.comm_Date_From).OldIsNull(),
        Sender = Context.TryParseString(DB_Analysis.comm_Sender),
        To = [.. Context.TryParseString(DB_Analysis.comm_To).SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).Distinct().WhereIsNotBlank()],
        CC = [.. Context.TryParseString(DB_Analysis.comm_CC).SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).Distinct().WhereIsNotBlank()],
        BCC = [.. Context.TryParseString(DB_Analysis.comm_BCC).SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).Distinct().WhereIsNotBlank()],
        Attachments = [.. Context.TryParseString(DB_Analysis.comm_Attachments).SplitComma(StringSplitOptions.RemoveEmptyEntries).Distinct().WhereIsNotBlank()],
        Created_At = Context.TryParseDateTime(DB_Analysis.created_At).OldIsNull(),
        Created_By = Context.TryParseString(DB_Analysis.created_By),
        Updated_At = Context.TryParseDateTime(DB_Analysis.updated_At).OldIsNull(),
        Updated_By = Context.TryParseString(DB_Analysis.updated_By),
    };

    /// <summary>
    /// The query has no WHERE clause, so every communication row is returned. Rows are streamed to
    /// the caller rather than loaded all at once, and Token is passed through unchanged.
    /// </summary>
    public static IAsyncEnumerable<Communication> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The aliases in brackets are the column names that Parser reads through the DB_Analysis
        // keys.
        var SQL_Str = @"
                    SELECT Comms.id as [comm_Id]
                    , Comms.matter_id as [matter_Id]
                    , Comms.Subject as [comm_Subject]
                    , Comms.DateFrom as [comm_Date_From]
                    , Comms.Sender as [comm_Sender]
                    , Comms.CommTo as [comm_To]
                    , Comms.CommCC as [comm_CC]
                    , Comms.CommCCO as [comm_BCC]
                    , Comms.CommAttachments as [comm_Attachments]
                    , Comms.CreatedAt as [created_At]
                    , Comms.CreatedBy as [created_By]
                    , Comms.UpdatedAt as [updated_At]
                    , Comms.UpdatedBy as [updated_By]
                    FROM [Matter Comms] as [Comms]";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL_Str, Token);
    }
}
