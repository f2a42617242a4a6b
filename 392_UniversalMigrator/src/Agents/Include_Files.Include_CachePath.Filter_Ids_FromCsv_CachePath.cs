/*
 * Builds the CSV path for one table inside a fixed cache folder. The table name is resolved from
 * the packet type once, in the constructor.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Filter_Ids_FromCsv_CachePath : Include_FullPath_ToCsv
{
    public string TableName { get; }

    public Filter_Ids_FromCsv_CachePath(Type TPacket)
        => TableName = MigrationDbContextTables.GetTableNameForType(TPacket);
    
    /// <summary>
    /// The filter folder is placed before any child segments; a null ChildPath adds none.
    /// </summary>
    public override string JoinPath(IEnumerable<string>? ChildPath = default!)
        => base.JoinPath([
                             Include_CachePath_Folders.Filter_Ids_FromCsv_CachePath,
                             .. ChildPath.EmptyIfNull()
                         ]);

    /// <summary>
    /// The file is named after the resolved table plus ".csv".
    /// </summary>
    public override string GetCsvPath()
        => JoinPath([TableName + ".csv"]);

}
