
/*
 * Turns rows of the legacy custom field value table into CustomFieldValue records. Each record
 * links a definition id to an optional contact, matter or caption id and carries a numeric, a
 * string and a date value. Parser reads each column by its metadata name, and ListAsync gives
 * Parser and a full-table SELECT to LegacyParser.ListAsync. The debugger display lists the four
 * ids.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;


internal record CustomFieldValue : LegacyRecord<long>
{
    protected override Type EqualityContract => typeof(CustomFieldValue);


    /// <summary>
    /// Unlike the three owner ids this is non-nullable, so each record carries a definition id even
    /// when the other ids are absent.
    /// </summary>
    public required long CustomFieldDefinitionId { get; init; }
    public required long? ContactId { get; init; }
    public required long? MatterId { get; init; }
    public required long? CaptionId { get; init; }
    public required decimal? ValueNumeric { get; init; }
    public required string? ValueString { get; init; }
    public required DateTime? ValueDate { get; init; } 

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(CustomFieldDefinitionId)
            .Postfix.AddExpression(ContactId)
            .Postfix.AddExpression(MatterId)
            .Postfix.AddExpression(CaptionId);

    static CustomFieldValue Parser(DataReaderParserContext Context)
    {
        return new CustomFieldValue()
        {
            Id = Context.TryParseLong(CustomFieldValueMetadata.ID),
            CustomFieldDefinitionId = Context.TryParseLong(CustomFieldValueMetadata.CUSTOMFIELDDEFINITION_ID),
            ContactId = Context.TryParseLong(CustomFieldValueMetadata.CONTACT_ID),
            MatterId = Context.TryParseLong(CustomFieldValueMetadata.MATTER_ID),
            CaptionId = Context.TryParseLong(CustomFieldValueMetadata.CAPTION_ID),
            
            ValueNumeric = Context.TryParseDecimal(CustomFieldValueMetadata.VALUE_NUMERIC).DefaultIsNull(Decimal.Zero),
            ValueString = Context.TryParseString(CustomFieldValueMetadata.VALUE_STRING),
            ValueDate = Context.TryParseDateTime(CustomFieldValueMetadata.VALUE_DATE).OldIsNull(default(DateTime?))
        };
    }
    public static IAsyncEnumerable<CustomFieldValue> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        const string listCommand = $"SELECT * FROM {CustomFieldValueMetadata.CfCustomfieldvalue}";

        return LegacyParser.ListAsync<CustomFieldValue>(
            ConnectionString,
            ConnectionType,
            Parser,
            listCommand,
            Token);
    }
}
