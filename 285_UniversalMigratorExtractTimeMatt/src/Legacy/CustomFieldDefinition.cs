using UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy;

/// <summary>
/// An object which represents a Custom Field Definition table row.
/// </summary>
/// <param name="RecordType">The unique record type identifier.</param>
/// <param name="Code">The construct code, eg Contact, part of a composite identifier that typically looks like INDEX!2CONTACT, or 4MATTER.</param>
/// <param name="PropertyId">The underlying property ID of the custom field greater than 0 (zero).</param>
/// <param name="Name">The name which is used as the key of the property indexed by Notes.Name.</param>
/// <param name="NameExt">The name which is used as the key of the property by Name_EXT.</param>
/// <param name="Label">The name which is displayed in the Label of the Custom Field.</param>
/// <param name="Tip">The help text visible when the custom field has the focus.</param>
/// <param name="LabelVisible">Determines if the label is to be used.</param>
/// <param name="DataType">An integer representing the property config type.</param>
/// <param name="LookupType">The data value of the supplied lookup value.</param>
/// <param name="Created_By_User_UserName">The user which created the custom field definition.</param>
/// <param name="Created_At_Local">The local date which the custom field definition was created.</param>
/// <param name="Updated_At_Local">The local date which the custom field definition was updated.</param>
internal record CustomFieldDefinition : LegacyRecord
{
    public required string RecordType { get; init; }

    public required string Code { get; init; }

    public required long PropertyId { get; init; }

    public required string Name { get; init; }

    public required string NameExt { get; init; }

    public required string Label { get; init; }

    public required string Tip { get; init; }

    public required bool LabelVisible { get; init; }

    public required long DataType { get; init; }

    public required PropertyConfigLookupType LookupType { get; init; }

    public required string? Created_By_User_UserName { get; init; }

    public required DateTime? Created_At_Local { get; init; }

    public required DateTime? Updated_At_Local { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(RecordType)
            .Data.Add(Label)
            .Postfix.Add(Name);

    /// <summary>
    /// Maps one joined row to a definition. The column names are read by name, so columns from the
    /// users table sit beside the property table's own columns in the same row. Construct codes are
    /// upper-cased with the invariant culture so later comparisons don't depend on the stored
    /// casing or the current locale.
    /// </summary>
    private static CustomFieldDefinition Parser(DataReaderParserContext Context) => new()
    {
        RecordType = Context.TryParseString(@"%PROPERTY CONFIG", true),
        PropertyId = Context.TryParseLong(@"ID"),
        Code = Context.TryParseString(@"CONSTRUCT CODE", true).ToUpperInvariant(),
        Name = Context.TryParseString(@"NAME", true),
        NameExt = Context.TryParseString(@"NAME EXT", true),
        Label = Context.TryParseString(@"LABEL", true),
        Tip = Context.TryParseString(@"TIP", true),
        LabelVisible = !Context.TryParseBool(@"HIDE LABEL"),
        DataType = Context.TryParseLong(@"DATA TYPE"),
        LookupType = Context.TryParseEnum<PropertyConfigLookupType>(@"LOOKUP TYPE"),
        Created_By_User_UserName = Context.TmCreatedBy_User_Login(@"%BASE_USERS"),
        Created_At_Local = Context.TmCreatedAt(@"%BASE_USERS", @"CREATED AT").OldIsNull(default(DateTime?)),
        Updated_At_Local = Context.TmUpdatedAt(@"%BASE_USERS", @"UPDATED AT").OldIsNull(default(DateTime?)),
    };

    /// <summary>
    /// Lists every definition in the given property table. Any double quote in the schema or table
    /// name is doubled before it goes inside a quoted identifier, so the name can't end the quoting
    /// early. The inner join drops any definition whose creator has no matching user row.
    /// </summary>
    public static IAsyncEnumerable<CustomFieldDefinition> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        string Schema,
        string PropertyTable,
        CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, $"SELECT * FROM \"{Schema?.Replace("\"", "\"\"")}\".\"{PropertyTable?.Replace("\"", "\"\"")}\" T INNER JOIN \"{Schema?.Replace("\"", "\"\"")}\".\"%BASE_USERS\" U ON T.\"CREATED_BY_ID\" = U.\"ID\"", Token);
}
