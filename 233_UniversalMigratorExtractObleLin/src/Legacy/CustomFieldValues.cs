/*
 * Reads rows of the CUSTOMFIELDVALUE table into CustomFieldValue records. ListAsync hands the
 * table name and the private Parser to LegacyParser.ListAsync, which calls Parser with a
 * DataReaderParserContext to build each record. Parser maps each column to a property and turns
 * the DATATYPE text into an enum through CustomFieldDataTypes.Parse.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

internal static class CustomFieldDataTypes
{
    /// <summary>
    /// Matching is exact and case-sensitive, so "date" or " DATE" yields Unknown, and a null input
    /// also falls through to Unknown.
    /// </summary>
    public static CustomFieldDataType Parse(string Input) => Input switch
    {
        "DATE" => CustomFieldDataType.Date,
        "BOOL" => CustomFieldDataType.Bool,
        "TEXT" => CustomFieldDataType.Text,
        _ => CustomFieldDataType.Unknown,
    };
}

internal record CustomFieldValue : LegacyRecord<long>
{
    // ReSharper disable once MemberHidesStaticFromOuterClass
    private static CustomFieldValue Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong("CUSTOMFIELDVALUEID"),
            CustomFieldReferenceCode = Context.TryParseString("CODE"),
            CustomFieldDataType = CustomFieldDataTypes.Parse(Context.TryParseString("DATATYPE")),
            TextValue = Context.TryParseString("TEXTVALUE"),
            TriggerCode = Context.TryParseString("TRIGGERPRESETCODE"),
            ProcessingCode = Context.TryParseString("PROCESSINGCODE"),
            KeyFieldId = Context.TryParseLong("KEYFIELDVALUEID").DefaultIsNull(0),
            UserId = Context.TryParseLong("USERID").DefaultIsNull(0),
            DateValue = Context.TryParseDateTime("DATAVALUE").OldIsNull(),
            BoolValue = Context.TryParseBool("DATAVALUE"),
        };

    public static IAsyncEnumerable<CustomFieldValue> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string Table = "CUSTOMFIELDVALUE";
        // The same Token is forwarded unchanged, so cancelling it is left to
        // LegacyParser.ListAsync.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Table, Token);
    }

    public required string? CustomFieldReferenceCode { get; init; }

    public required CustomFieldDataType CustomFieldDataType { get; init; }

    public required string? TextValue { get; init; }

    public required string? TriggerCode { get; init; }

    public required string? ProcessingCode { get; init; }

    public required long? KeyFieldId { get; init; }

    public required long? UserId { get; init; }

    public required bool BoolValue { get; init; }

    public required DateTime? DateValue { get; init; }
}
