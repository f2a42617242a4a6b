/*
 * Models one row of the legacy Matters table and streams every such row from a database. ListAsync
 * builds a select-all query and passes it to LegacyParser.ListAsync along with the private Parser
 * delegate. Parser then turns each row's parser context into a Matter by reading named columns.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EltaRa.Legacy;

internal record Matter : LegacyRecord<string>
{
    public required string ContactId { get; init; }
    public required string OfficeSubject { get; init; }
    public required long DisplayNumber { get; init; }
    /// <summary>
    /// Opened_At is a non-nullable date, while the audit dates below may be null.
    /// </summary>
    public required DateOnly Opened_At { get; init; }
    public required bool IsActive { get; init; }
    public required string? Jurisdiction { get; init; }
    public required string? Description { get; init; }
    public required long? Created_By { get; init; }
    public required long? Updated_By { get; init; }

    public required DateOnly? Created_At { get; init; }
    public required DateOnly? Updated_At { get; init; }

    /// <summary>
    /// Appends the possibly null Description to the debugger display built by the base record.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);
    }

    /// <summary>
    /// Invoked through LegacyParser.ListAsync for each row. Audit dates and user ids use the
    /// context's dedicated Created_/Updated_ helpers rather than the generic TryParse calls.
    /// </summary>
    private static Matter? Parser(global::System.Data.DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseString("id".Obfuscate(), true)!,
            ContactId = Context.TryParseString("contact_id".Obfuscate(), true)!,
            OfficeSubject = Context.TryParseString("office_subject".Obfuscate(), true)!,
            IsActive = !Context.TryParseBool("active".Obfuscate()),
            DisplayNumber = Context.TryParseLong("display_number".Obfuscate())!,
            Description = Context.TryParseString("description".Obfuscate(), true),
            Jurisdiction = Context.TryParseString("jurisdiction".Obfuscate(), true),
            Opened_At = Context.TryParseDateOnly("opened_at".Obfuscate())!,
            Created_At = Context.Created_At("created_at".Obfuscate()),
            Updated_At = Context.Updated_At("updated_at".Obfuscate()),
            Created_By = Context.Created_By("created_by".Obfuscate()),
            Updated_By = Context.Updated_By("updated_by".Obfuscate())
        };
    }

    public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Parser reads only the columns it names, so the wildcard select just has to include them.
        string SqlQuery = "Select * from Matters;".Obfuscate();

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
    }
}
