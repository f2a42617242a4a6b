/*
 * Sends custom-field values whose parent is a matter to the Lawmatics API as updates to that
 * matter. The filter narrows the base work set to frames whose Final.Parent.Type is the matter
 * table. For each remaining frame, InjectItemAsync resolves the matter's id through MatterResults.
 * AgentHelpers then builds a custom-field command from the result maps supplied at construction.
 * The matter is updated only when a command comes back.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Common.Lawmatics;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

#pragma warning disable

internal class MatterCustomFieldValueAgent : Agent<CustomFieldValuePacket, Include_MatterCustomFieldValue, JsonBase>
{
    /*----------------------------------------------------------------------------*/

    public required Map_Id_To_Result<ContactPacket, PolymorphicResult> ContactResults { protected get; init; }

    public required Map_Id_To_Result<MatterPacket, string> MatterResults { protected get; init; }

    public required Map_Id_To_Result<CustomFieldDefinitionPacket, CustomFieldDefinitionResult> CustomFieldDefinitionResults { protected get; init; }

    public required Map_Id_To_Result<CustomFieldPresetPacket, string> CustomFieldPresetResults { protected get; init; }

    public required Map_Id_To_CustomFieldDefinitionFieldType CustomFieldDefinitionFieldTypes { protected get; init; }

    /*------------------------------------------------*/

    protected override IQueryable<Frame<CustomFieldValuePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CustomFieldValuePacket>> DbSet)
    {
        // The base filter runs first so its conditions still apply, then only values attached to a
        // matter are kept; values on other parent types are not processed by this agent.
        return base.ActionPlanBuilder_ApplyFilter(DbSet)
            .Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket);
    }

    /*----------------------------------------------------------------------------*/

    protected override async Task<JsonBase> InjectItemAsync(Frame<CustomFieldValuePacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        /*------------------------------------------------------*/

        JsonBase result = null;

        /*------------------------------------------------------*/

        var matterId =
            StorageAccess.GetOrThrow((Input), MatterResults, (x => x.Final.Parent.Id));

        var command =
            AgentHelpers.CreateCustomFieldCommand(StorageAccess, Input, JsonType.Matter, ContactResults, MatterResults, CustomFieldDefinitionResults, CustomFieldDefinitionFieldTypes, CustomFieldPresetResults);

        // When the helper returns no command, no API call is made and the method returns null as
        // its result for this frame.
        if (command != null)
        {
            result = await AgentContext.ApiClient.Matter.UpdateItemAsync(matterId, command).DefaultAwait();
        }

        /*-------------------------------------------------------------------*/

        return result;
    }
}

#pragma warning restore
