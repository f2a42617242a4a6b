// Stand-in for the hidden text table MatterCustomFieldDefinitionResources: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.LeadDocket;

internal static class MatterCustomFieldDefinitionResources
{
    public static string Get => string.Empty;
}
