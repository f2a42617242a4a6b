/*
 * Reads automatic task rows from the legacy EMAIL_TASK table and turns each one into an immutable
 * TaskEntryStandard record. ListAsync holds the SQL text and passes it, along with the private
 * Parser row mapper, to LegacyParser.ListAsync, which returns the records as an async stream.
 * Parser therefore runs once per result row and must read only columns that the select list names.
 * ToString and PrintMembers replace the record's generated text form, so the base members come
 * first and this type's own fields follow in a fixed order.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record TaskEntryStandard : LegacyBase
{
    public required long? MatterId { get; init; }

    public required long? CategoryId { get; init; }

    public required DateTime? Due_At { get; init; }

    public required DateTime? Start_At { get; init; }

    public required DateTime? Completed_At { get; init; }

    public required bool IsCompleted { get; init; }

    public required long? Assigned_By_Id { get; init; }

    public required long? Assigned_To_Id { get; init; }

    public required string? DescriptionHTML { get; init; }

    /// <summary>
    /// Chains onto the base display result, adding the description text to the data part and
    /// MatterId as an expression after it.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data
            .Add(DescriptionHTML).Postfix.AddExpression(MatterId);

    /// <summary>
    /// Maps one row by column name. The matter id, category id and both assignee ids go through
    /// ZeroIsNull, and every date goes through OldIsNull. Id, Created_ById and Updated_ById are
    /// taken as parsed, with no such post-step.
    /// </summary>
    private static TaskEntryStandard Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong("XKEY_NO"),
        MatterId = Context.TryParseLong("TMBINFO_XNO_MATTER").ZeroIsNull(),
        CategoryId = Context.TryParseLong("XCATEGORY_XKEY_NO").ZeroIsNull(),
        Due_At = Context.TryParseDateTime("DATE_DUE").OldIsNull(),
        Start_At = Context.TryParseDateTime("DATE_START").OldIsNull(),
        Completed_At = Context.TryParseDateTime("DATE_COMPLETION").OldIsNull(),
        IsCompleted = Context.TryParseBool("COMPLETION_STATUS"),
        Assigned_By_Id = Context.TryParseLong("SEC_USERS_XKEY_NO_CREATOR").ZeroIsNull(),
        Assigned_To_Id = Context.TryParseLong("SEC_USERS_XKEY_NO_ASSIGNED").ZeroIsNull(),
        DescriptionHTML = Context.TryParseString("EMAIL_BODY", true),
        Created_ById = Context.TryParseLong("XCREATOR_XKEY_NO"),
        Created_At = Context.TryParseDateTime("XDATE_CREATION").OldIsNull(),
        Updated_ById = Context.TryParseLong("XALTERER_XKEY_NO"),
        Updated_At = Context.TryParseDateTime("XDATE_ALTERATION").OldIsNull(),
    };

    public static IAsyncEnumerable<TaskEntryStandard> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Because LIKE here has no wildcard characters, it matches only the literal AUTOTASK text,
        // so the stream holds only that email type. The select list has fourteen columns, Parser
        // reads the same fourteen, and the two lists must stay in step.
        string SelectStatement = """
            SELECT
                XKEY_NO,
                TMBINFO_XNO_MATTER,
                XCATEGORY_XKEY_NO,
                DATE_DUE,
                DATE_START,
                DATE_COMPLETION,
                COMPLETION_STATUS,
                SEC_USERS_XKEY_NO_CREATOR,
                SEC_USERS_XKEY_NO_ASSIGNED,
                EMAIL_BODY,
                XCREATOR_XKEY_NO,
                XDATE_CREATION,
                XALTERER_XKEY_NO,
                XDATE_ALTERATION
            FROM dbo.EMAIL_TASK
            WHERE EMAIL_TYPE LIKE 'AUTOTASK'
            """;

        return LegacyParser.ListAsync<TaskEntryStandard>(
            ConnectionString, ConnectionType,
            Parser, SelectStatement, Token);
    }

    public override string ToString()
    {
        var StringBuilder = new StringBuilder();
        StringBuilder.Append(nameof(TaskEntryStandard));
        StringBuilder.Append(" { ");

        // PrintMembers here always returns true, so a space always comes before the closing brace,
        // giving output such as "TaskEntryStandard { ..., DescriptionHTML = x }".
        if (PrintMembers(StringBuilder))
            StringBuilder.Append(' ');

        StringBuilder.Append('}');
        return StringBuilder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma is added only when the base printed something, so the output has no leading
        // separator if the base wrote nothing.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(MatterId));
        builder.Append(" = ");
        // A nullable value with no value prints as empty text, so a row with no matter gives
        // "MatterId = , ".
        builder.Append(MatterId.ToString());
        builder.Append(", ");
        builder.Append(nameof(CategoryId));
        builder.Append(" = ");
        builder.Append(CategoryId.ToString());
        builder.Append(", ");
        builder.Append(nameof(Due_At));
        builder.Append(" = ");
        builder.Append(Due_At.ToString());
        builder.Append(", ");
        builder.Append(nameof(Start_At));
        builder.Append(" = ");
        builder.Append(Start_At.ToString());
        builder.Append(", ");
        builder.Append(nameof(Completed_At));
        builder.Append(" = ");
        builder.Append(Completed_At.ToString());
        builder.Append(", ");
        builder.Append(nameof(IsCompleted));
        builder.Append(" = ");
        builder.Append(IsCompleted.ToString());
        builder.Append(", ");
        builder.Append(nameof(Assigned_By_Id));
        builder.Append(" = ");
        builder.Append(Assigned_By_Id.ToString());
        builder.Append(", ");
        builder.Append(nameof(Assigned_To_Id));
        builder.Append(" = ");
        builder.Append(Assigned_To_Id.ToString());
        builder.Append(", ");
        builder.Append(nameof(DescriptionHTML));
        builder.Append(" = ");
        // The string is appended without ToString, and StringBuilder.Append adds nothing for a
        // null string. The created and updated fields are not listed by this method.
        builder.Append(DescriptionHTML);

        return true;
    }
}
