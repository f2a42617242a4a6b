/*
 * Reads every row of customfieldgroup, with no filter, into CustomFieldGroup records that give
 * each group's name and whether it is a custom page. ListAsync passes the query and the private
 * Parser to the connection string's ListAsync extension, which returns the records as an async
 * stream.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal record CustomFieldGroup : LegacyRecord<long> {
    public required String Name { get; init; }
    public required Boolean IsCustomPage { get; init; }
    
    public required DateTime? Created_At_Utc { get; init; }
    public required DateTime? Updated_At_Utc { get; init; }

    /// <summary>
    /// Appends the group name to the base debugger text, so each group shows its name in the
    /// debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Name);
    
    private static CustomFieldGroup Parser(DataReaderParserContext Context) => new CustomFieldGroup {
        Id = Context.Id(),
        Name = Context.TryParseString(Install_Name, true)!,
        IsCustomPage = Context.TryParseBool(Is_Custom_Page),
        
        Created_At_Utc = Context.Created_At_Utc(),
        Updated_At_Utc = Context.Updated_At_Utc()
    };

    public static IAsyncEnumerable<CustomFieldGroup> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        const string value = /*lang=t-sql,strict*/ @"SELECT *
FROM customfieldgroup;";
        
        return ConnectionString.ListAsync<CustomFieldGroup>(ConnectionType, Parser, value, Token);
    }
}
