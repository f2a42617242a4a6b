/*
 * Reads the dblink table into CustomFieldGroupParentTable records. Each record ties a custom field
 * group to a table id and a PracticeAreaId, together with a position. ListAsync passes the SELECT
 * * query and the private Parser to the connection string's ListAsync extension and returns the
 * records as an async stream. The SQL does no filtering or ordering.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal record CustomFieldGroupParentTable : LegacyRecord<long> {
    public required Int64 CustomFieldGroupId { get; init; }
    public required Int64 TableId { get; init; }
    public required Int64 PracticeAreaId { get; init; }
    public required Int64 Position { get; init; }

    public required DateTime? Created_At_Utc { get; init; }
    public required DateTime? Updated_At_Utc { get; init; }

    /// <summary>
    /// Adds nothing to the base debugger text, so these rows show only what LegacyRecord provides.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);
    
    private static CustomFieldGroupParentTable Parser(DataReaderParserContext Context) => new CustomFieldGroupParentTable {
        Id = Context.Id(),
        CustomFieldGroupId = Context.TryParseLong(_Owner_Collection_Id),
        TableId = Context.TryParseLong(_Parent_Table_ID),
        PracticeAreaId = Context.TryParseLong(_Dimension_ID),
        Position = Context.Position(),
        
        Created_At_Utc = Context.Created_At_Utc(),
        Updated_At_Utc = Context.Updated_At_Utc()
    };

    public static IAsyncEnumerable<CustomFieldGroupParentTable> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        const string value = /*lang=t-sql,strict*/ @"SELECT * FROM dblink;";
        
        return ConnectionString.ListAsync<CustomFieldGroupParentTable>(ConnectionType, Parser, value, Token);
    }
}
