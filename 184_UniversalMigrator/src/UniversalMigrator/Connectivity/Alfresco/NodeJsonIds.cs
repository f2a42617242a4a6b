/*
 * Fixed node Id strings. Passed as the Id to NodeItemEndpoint, they give paths such as
 * /nodes/-root-.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public static class NodeJsonIds
{
     public static string Root { get; } = "-root-";

     public static string MyHome { get; } = "-my-";

     public static string Shared { get; } = "-shared-";

}
