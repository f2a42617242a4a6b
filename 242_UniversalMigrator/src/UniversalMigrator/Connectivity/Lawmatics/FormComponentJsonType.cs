/*
 * Kinds of form component: a field or instructions; Unknown defaults.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public enum FormComponentJsonType
    {
        Unknown,
        Field,
        Instructions,
    }
}
