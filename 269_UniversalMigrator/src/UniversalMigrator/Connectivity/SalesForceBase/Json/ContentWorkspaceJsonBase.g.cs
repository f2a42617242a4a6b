namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public record ContentWorkspaceJsonBase : JsonBase
{
}
