/*
 * A field whose query name is a fixed identifier string, returned unchanged.
 */
namespace UniversalMigrator.Connectivity.MFiles;
public record ObjectTypeSearchField : DisplayRecord, ISearchField
{
    public string GetName() => "UniversalMigrator_Legacy_ObjectType";
}
