/*
 * Lists the public task categories from the legacy category table as TaskEntryStandardCategory
 * records keyed by a long Id. ListAsync hands its SQL and the Parser row mapper to
 * LegacyParser.ListAsync. ToString and PrintMembers print the base members and then Subject.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record TaskEntryStandardCategory
    : UniversalMigrator.Storage.Legacy.LegacyRecord<long>
{
    public required string? Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data
            .Add(Subject);

    /// <summary>
    /// Fills only Id and Subject; unlike the two other row types in this document, it sets no
    /// creator or alteration fields.
    /// </summary>
    private static TaskEntryStandardCategory Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong("XKEY_NO"),
        Subject = Context.TryParseString("TASK_TYPE", true),
    };

    public static IAsyncEnumerable<TaskEntryStandardCategory> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // LIKE '1' has no wildcards, so it keeps only rows whose PUBLIC_YN is the text 1, and
        // other categories never reach Parser.
        string SelectStatement = """
            SELECT
                XKEY_NO,
                TASK_TYPE
            FROM dbo.EMAIL_TASK_CATGEGORY
            WHERE PUBLIC_YN LIKE '1'
            """;

        return LegacyParser.ListAsync<TaskEntryStandardCategory>(
            ConnectionString, ConnectionType,
            Parser, SelectStatement, Token);
    }

    public override string ToString()
    {
        var StringBuilder = new StringBuilder();
        StringBuilder.Append(nameof(TaskEntryStandardCategory));
        StringBuilder.Append(" { ");

        if (PrintMembers(StringBuilder))
            StringBuilder.Append(' ');

        StringBuilder.Append('}');
        return StringBuilder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(Subject));
        builder.Append(" = ");
        // A null Subject appends nothing, which leaves "Subject = " just before the closing brace.
        builder.Append(Subject);

        return true;
    }
}
