/*
 * Lists custom field kinds, with Unknown as the zero default.
 */
namespace UniversalMigrator.Extract.PartnerForWindows.Agents
{
    internal enum CustomFieldTypeName
    {
        Unknown,
        UserText,
        UserDate,
        UserNum
    }
}
