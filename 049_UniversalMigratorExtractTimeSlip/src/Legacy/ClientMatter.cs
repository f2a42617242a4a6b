/*
 * Maps each row of the legacy client-matter query into an immutable record holding two postal
 * addresses, three phone numbers, e-mail addresses and two description fields. ListAsync is the
 * public entry point. It hands the query text, the connection details and the private Parser to
 * LegacyParser, which calls Parser with a context for each row. Parser reads every column by its
 * Sql name.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeSlips.Legacy;

/// <summary>
/// Represents the original <b>ClientMatter</b> relation of a <i>Time Slips</i> database.
/// </summary>
internal record ClientMatter: LegacyRecord<Int64>
{
    /// <summary>
    /// The address columns come as two parallel blocks, each with four lines plus city, region and
    /// postal code. In Parser, the trailing null-forgiving operator on each read only silences
    /// compiler nullability checks; it does not replace a null.
    /// </summary>
    public required String Address1_Line1 { get; init; }
    public required String Address1_Line2 { get; init; }
    public required String Address1_Line3 { get; init; }
    public required String Address1_Line4 { get; init; }
    public required String Address1_City { get; init; }
    public required String Address1_Region { get; init; }
    public required String Address1_PostalCode { get; init; }
    public required String Address2_Line1 { get; init; }
    public required String Address2_Line2 { get; init; }
    public required String Address2_Line3 { get; init; }
    public required String Address2_Line4 { get; init; }
    public required String Address2_City { get; init; }
    public required String Address2_Region { get; init; }
    public required String Address2_PostalCode { get; init; }
    public required String Phone1 { get; init; }
    public required String Phone2 { get; init; }
    public required String Phone3 { get; init; }
    public required String Email { get; init; }
    public required String InReferenceTo { get; init; }
    public required String Notes { get; init; }
    /// <summary>
    /// Built from one column by splitting it into entries, dropping empty ones and removing
    /// duplicates that differ only in letter case.
    /// </summary>
    public required ImmutableArray<String> AdditionalEmails { get; init; }

    /// <summary>
    /// Passes straight through to the base record, so the debugger display shows only what
    /// LegacyRecord adds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);

    private static ClientMatter Parser(DataReaderParserContext Context)
        => new()
        {
            Id = TSConvert.TryParseRecordId(Context, Sql.ClientMatterId),
            Address1_Line1 = Context.TryParseString(Sql.Address1_Line1, true)!,
            Address1_Line2 = Context.TryParseString(Sql.Address1_Line2, true)!,
            Address1_Line3 = Context.TryParseString(Sql.Address1_Line3, true)!,
            Address1_Line4 = Context.TryParseString(Sql.Address1_Line4, true)!,
            Address1_City = Context.TryParseString(Sql.Address1_City, true)!,
            Address1_Region = Context.TryParseString(Sql.Address1_Region, true)!,
            Address1_PostalCode = Context.TryParseString(Sql.Address1_PostalCode, true)!,
            Address2_Line1 = Context.TryParseString(Sql.Address2_Line1, true)!,
            Address2_Line2 = Context.TryParseString(Sql.Address2_Line2, true)!,
            Address2_Line3 = Context.TryParseString(Sql.Address2_Line3, true)!,
            Address2_Line4 = Context.TryParseString(Sql.Address2_Line4, true)!,
            Address2_City = Context.TryParseString(Sql.Address2_City, true)!,
            Address2_Region = Context.TryParseString(Sql.Address2_Region, true)!,
            Address2_PostalCode = Context.TryParseString(Sql.Address2_PostalCode, true)!,
            Phone1 = Context.TryParseString(Sql.Phone1, true)!,
            Phone2 = Context.TryParseString(Sql.Phone2, true)!,
            Phone3 = Context.TryParseString(Sql.Phone3, true)!,
            Email = Context.TryParseString(Sql.EmailAddress, true)!,
            AdditionalEmails = Context.TryParseString(Sql.EmailAddressAdditional, true)!
                .SplitLine(StringSplitOptions.RemoveEmptyEntries)
                .Distinct(StringComparer.InvariantCultureIgnoreCase)
                .ToImmutableArray(),
            InReferenceTo = TSConvert.TsDescription(Context, Sql.InRe),
            Notes = TSConvert.TsDescription(Context, Sql.Notes),
        };

    /// <summary>
    /// The token is passed unchanged to LegacyParser; the default value requests no cancellation.
    /// </summary>
    public static IAsyncEnumerable<ClientMatter> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The column names that Parser reads must match the columns this query selects.
        var sql = Sql.ClientMatters;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
