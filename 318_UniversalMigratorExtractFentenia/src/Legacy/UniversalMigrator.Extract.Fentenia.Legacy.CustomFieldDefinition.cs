/*
 * Loads custom field definitions from the legacy customfield table as immutable records. ListAsync
 * gives the query text and the private Parser to the connection string's ListAsync extension,
 * which returns the results as an async stream. Parser turns each reader context into one
 * CustomFieldDefinition. The query itself drops rows whose id appears in FullCustomFieldIdSet, so
 * callers never receive those definitions.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal record CustomFieldDefinition : LegacyRecord<long> {
    public required String Name { get; init; }
    public required CustomFieldType Type { get; init; }
    public required Boolean IsLabel { get; init; }
    public required Boolean IsSeparator { get; init; }
    public required Int64 DisplayOrder { get; init; }
    public required Int64? LabelCustomFieldId { get; init; }
    
    public required DateTime? Created_At_Utc { get; init; }
    public required DateTime? Updated_At_Utc { get; init; }

    /// <summary>
    /// Adds the field name to the base debugger text, so definitions are easy to tell apart while
    /// debugging.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Name);
    
    private static CustomFieldDefinition Parser(DataReaderParserContext Context) => new CustomFieldDefinition {
        Id = Context.Id(),
        Name = Context.TryParseString(_RenderedTitle, true)!,
        Type = Context.TryParseLong(_Type) switch {
            var parse => CustomFieldTypes.Parse(Input: parse)
        },
        IsLabel = Context.TryParseBool(_Is_Label),
        IsSeparator = Context.IsSeparator(),
        DisplayOrder = Context.Position(),
        LabelCustomFieldId = Context.TryParseLong(_Custom_Field_Id).ZeroIsNull(),
        
        Created_At_Utc = Context.Created_At_Utc(),
        Updated_At_Utc = Context.Updated_At_Utc()
    };
    
    public static IAsyncEnumerable<CustomFieldDefinition> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        const string value = /*lang=t-sql,strict*/ @"SELECT *
FROM customfield
WHERE id NOT IN (SELECT * FROM FullCustomFieldIdSet);";
        
        return ConnectionString.ListAsync<CustomFieldDefinition>(ConnectionType, Parser, value, Token);
    }
}
