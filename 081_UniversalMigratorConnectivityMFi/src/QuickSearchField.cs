/*
 * A field whose query name is a fixed identifier string, returned unchanged.
 */
namespace UniversalMigrator.Connectivity.MFiles;
public record QuickSearchField : DisplayRecord, ISearchField
{
    public string GetName() => "UniversalMigrator_Legacy_JustQueryText";
}
