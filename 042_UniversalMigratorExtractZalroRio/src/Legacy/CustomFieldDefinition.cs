/*
 * Maps rows of the legacy custom field definition table into CustomFieldDefinition records. Parser
 * reads each column by its metadata name. It converts the numeric data type and parent type codes
 * to enums through the two small Parse helpers and gathers seven title columns into Subjects.
 * ListAsync hands Parser and a full-table SELECT to LegacyParser.ListAsync, which produces the
 * records.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal static class CustomFieldDataTypes
{
    /// <summary>
    /// Codes 1 to 7 map to fixed members; any other number, and null, fall through to Unknown. For
    /// example, 4 gives Date while 8 gives Unknown.
    /// </summary>
    public static CustomFieldDataType Parse(long? Input) => Input switch
    {
        1 => CustomFieldDataType.Money,
        2 => CustomFieldDataType.String,
        3 => CustomFieldDataType.Unknown_3,
        4 => CustomFieldDataType.Date,
        5 => CustomFieldDataType.Unknown_5,
        6 => CustomFieldDataType.Unknown_6,
        7 => CustomFieldDataType.Unknown_7,
        _ => CustomFieldDataType.Unknown
    };
}
internal static class CustomFieldParentTypes
{
    /// <summary>
    /// Only 1 (Contact) and 2 (Matter) are recognised; null or any other code yields Unknown rather
    /// than throwing.
    /// </summary>
    public static CustomFieldParentType Parse(long? Input) => Input switch
    {
        1 => CustomFieldParentType.Contact,
        2 => CustomFieldParentType.Matter,
        _ => CustomFieldParentType.Unknown
    };
}
internal record CustomFieldDefinition : LegacyRecord<long>
{
    protected override Type EqualityContract => typeof(CustomFieldDefinition);


    public required string ReferenceCode { get; init; }
    public required long DisplayOrder { get; init; }
    public required CustomFieldDataType DataType { get; init; }
    public required CustomFieldParentType ParentType { get; init; }
    public required ImmutableArray<string> Subjects { get; init; }
    public required bool Required { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subjects.Coalesce());

    static CustomFieldDefinition Parser(DataReaderParserContext Context)
    {
        return new CustomFieldDefinition()
        {
            Id = Context.TryParseLong(CustomFieldDefinitionMetadata.ID),
            DataType = CustomFieldDataTypes.Parse(Context.TryParseLong(CustomFieldDefinitionMetadata.DATA_TYPE)),
            ParentType = CustomFieldParentTypes.Parse(Context.TryParseLong(CustomFieldDefinitionMetadata.PARENT_TYPE)),
            ReferenceCode = Context.TryParseString(CustomFieldDefinitionMetadata.IDENTIFIER)!,
            DisplayOrder = Context.TryParseLong(CustomFieldDefinitionMetadata.DISPLAY_ORDER),
            Required = Context.TryParseBool(CustomFieldDefinitionMetadata.REQUIRED),
            Subjects = ImmutableCollectionsMarshal.AsImmutableArray([
                Context.TryParseString(CustomFieldDefinitionMetadata.TITLE1)!,
                Context.TryParseString(CustomFieldDefinitionMetadata.TITLE2)!,
                Context.TryParseString(CustomFieldDefinitionMetadata.TITLE3)!,
                Context.TryParseString(CustomFieldDefinitionMetadata.TITLE4)!,
                Context.TryParseString(CustomFieldDefinitionMetadata.TITLE5)!,
                Context.TryParseString(CustomFieldDefinitionMetadata.TITLE6)!,
                Context.TryParseString(CustomFieldDefinitionMetadata.TITLE7)!
            ])
        };
    }
    public static IAsyncEnumerable<CustomFieldDefinition> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Interpolation in a const string is allowed only because the table name is itself a
        // constant string. Every column is selected, and Parser picks out the ones it needs.
        const string listCommand = $"SELECT * FROM {CustomFieldDefinitionMetadata.CfCustomfielddefinition}";

        return LegacyParser.ListAsync<CustomFieldDefinition>(
            ConnectionString,
            ConnectionType,
            Parser,
            listCommand,
            Token);
    }
}
