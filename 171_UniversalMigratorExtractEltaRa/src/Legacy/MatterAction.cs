/*
 * Models one row of the legacy matter_actions table, an entry tied to a Matter through the string
 * MatterId. The class also streams these rows from a database. ListAsync pairs a select-all query
 * with the private Parser and hands both to LegacyParser.ListAsync, following the same pattern as
 * Matter and Office. Parser maps each row's named columns onto the record.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EltaRa.Legacy;

internal record MatterAction : LegacyRecord<string>
{
    /// <summary>
    /// ContactId is declared nullable, unlike MatterId and UserId, which this record declares as
    /// non-nullable.
    /// </summary>
    public required string? ContactId { get; init; }
    public required string MatterId { get; init; }
    public required long UserId { get; init; }
    public required string? IssueType1 { get; init; }
    public required string? IssueType2 { get; init; }
    public required string? ActionType1 { get; init; }
    public required string? Email_To { get; init; }
    public required string? Notes_Now { get; init; }
    public required string? Notes_Next { get; init; }
    public required string? Notes_Social { get; init; }
    public required string? Notes_Spiritual { get; init; }
    /// <summary>
    /// Start_At is the only non-nullable date; Created_At and Updated_At below may be null.
    /// </summary>
    public required DateOnly Start_At { get; init; }
    public required long? Created_By { get; init; }
    public required long? Updated_By { get; init; }
    public required DateOnly? Created_At { get; init; }
    public required DateOnly? Updated_At { get; init; }

    /// <summary>
    /// The override returns the base display unchanged, so no action fields appear in the debugger
    /// view.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    /// <summary>
    /// Called once per row by LegacyParser.ListAsync. The issue, action, email and note columns are
    /// read as nullable strings. Audit fields go through the context's Created_/Updated_ helpers.
    /// </summary>
    private static MatterAction? Parser(global::System.Data.DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseString("id".Obfuscate(), true)!,
            ContactId = Context.TryParseString("contact_id".Obfuscate(), true)!,
            MatterId = Context.TryParseString("matter_id".Obfuscate(), true)!,
            UserId = Context.TryParseLong("user_id".Obfuscate())!,
            IssueType1 = Context.TryParseString("issue_type_1".Obfuscate(), true),
            IssueType2 = Context.TryParseString("issue_type_2".Obfuscate(), true),
            ActionType1 = Context.TryParseString("action_type_1".Obfuscate(), true),
            Email_To = Context.TryParseString("email_to".Obfuscate(), true),
            Notes_Now = Context.TryParseString("notes_now".Obfuscate(), true),
            Notes_Next = Context.TryParseString("notes_next".Obfuscate(), true),
            Notes_Social = Context.TryParseString("notes_social".Obfuscate(), true),
            Notes_Spiritual = Context.TryParseString("notes_spiritual".Obfuscate(), true),
            Start_At = Context.TryParseDateOnly("start_at".Obfuscate())!,
            Created_At = Context.Created_At("created_at".Obfuscate()),
            Updated_At = Context.Updated_At("updated_at".Obfuscate()),
            Created_By = Context.Created_By("created_by".Obfuscate()),
            Updated_By = Context.Updated_By("updated_by".Obfuscate())
        };
    }

    public static IAsyncEnumerable<MatterAction> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Every column is selected; Parser picks out the ones it needs by name.
        string SqlQuery = "Select * from matter_actions;".Obfuscate();

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
    }
}
