/*
 * A field whose query name is always the fixed string "ID".
 */
namespace UniversalMigrator.Connectivity.MFiles;
public record IdSearchField
    : DisplayRecord, ISearchField
{
    public string GetName() => "ID";
}
