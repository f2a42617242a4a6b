/*
 * Entry points for choosing a search field. Id, ObjectType and Quick are single shared instances
 * created once. Property builds a new PropertySearchField on every call.
 */
namespace UniversalMigrator.Connectivity.MFiles;
public static class ISearchFields
{
    public static ISearchField Property(long PropertyId)
    {
        return new PropertySearchField()
        {
            PropertyId = PropertyId
        };
    }
    public static ISearchField Id { get; } = new IdSearchField();
    public static ISearchField ObjectType { get; } = new ObjectTypeSearchField();
    public static ISearchField Quick { get; } = new QuickSearchField();
}
