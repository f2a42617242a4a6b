/*
 * Sets the active flag of users on the remote system. Only frames that pass the base filter and
 * are allowed to update are processed. Each one goes through the best available API client as an
 * upsert of a body that holds only IsActive, keyed by the frame's result id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Common.Seltalio.Definitions.UserDefinition;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Seltalio;
using Tools = UniversalMigrator.Agents.FrameOperationExtension;

namespace UniversalMigrator.Inject.Seltalio.Agents;

internal class DangerousUserStatusAgent : Agent<UserPacket, UserJson, DangerousUserStatusAgentOptions>
{
    protected override IQueryable<Frame<UserPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<UserPacket>> DbSet)
        => base.ActionPlanBuilder_ApplyFilter(DbSet).WhereCanUpdate(true);

    protected override async Task<UserJson> InjectItemAsync(Frame<UserPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        UserJson? result = null;

        // If no client is available, nothing is sent and the method returns a null result.
        ApiClient? BestAPIClient = ApiClients.BestOrAny([Input]);
        
        if(BestAPIClient is not null)
        {
            // The flag comes from the final packet's status. With ForceEnable on, it is set to
            // true for any status, so even inactive users end up enabled.
            bool isActive = Input.Final.Status == PacketStatus.Active;

            if(this.Options.ForceEnable)
            {
                isActive = true;
            }

            UserCommandBase body = new()
            {
                IsActive = isActive,
            };

            result = await BestAPIClient.User.UpsertDynamicAsync(Input.Result.Id!, body).DefaultAwait();
        }
        
        return result!;
    } 
}
