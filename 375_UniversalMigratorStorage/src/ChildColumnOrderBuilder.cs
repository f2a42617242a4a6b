/*
 * Subtype that adds nothing, so it orders columns exactly like its base.
 */
namespace UniversalMigrator.Storage
{
    public class ChildColumnOrderBuilder : ColumnOrderBuilder
    {
    }
}
