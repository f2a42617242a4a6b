/*
 * Holds the API client and user record that agents get as shared context when they convert items.
 */
namespace UniversalMigrator.Extract.LandeDex.Agents;

internal record AgentContext : DisplayRecord
{
   #region UniversalMigrator.Extract.LandeDex.Agents.AgentContext Members

   public required UniversalMigrator.Connectivity.LandeDex.ApiClient ApiClient { get; init; }

   public required UniversalMigrator.Connectivity.LandeDex.UserJson User { get; init; }

   #endregion
}
