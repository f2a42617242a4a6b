/*
 * Sends custom field values that belong to matters to the remote API as updates on the owning
 * matter. The filter keeps only values whose parent is a matter. For each value, InjectItemAsync
 * looks up the matter's migrated id and has AgentHelpers build the field command from the
 * init-only result maps. It then sends the update through the shared concurrency wrapper. Because
 * the lookup throws when the matter has no mapped id, matters must already be injected before
 * their values.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class MatterCustomFieldValueAgent
    : Agent<CustomFieldValuePacket, Include_MatterCustomFieldValue, JsonBase<long>>
{
    /// <summary>
    /// Not read here directly; passed on to AgentHelpers with the other maps.
    /// </summary>
    public required Map_Id_To_Result<ContactPacket, long> ContactResults
    {
        protected get;
        init;
    }
    public required Map_Id_To_Result<MatterPacket, long> MatterResults
    {
        protected get;
        init;
    }
    public required Map_Id_To_CustomFieldDefinitionFieldType CustomFieldDefinitionFieldTypes
    {
        protected get;
        init;
    }
    public required Map_Id_To_Result<CustomFieldDefinitionPacket, UniversalMigrator.Common.ZenleVik.Agents.CustomFieldDefinitionResult> CustomFieldDefinitions
    {
        protected get;
        init;
    }
    public required Map_Id_To_Result<CustomFieldPresetPacket, CustomFieldDefinitionPicklistOptionResult> CustomFieldPresetResults
    {
        protected get;
        init;
    }

    /// <summary>
    /// The parent type comes from the value's final state, so contact-owned values are left to
    /// another agent.
    /// </summary>
    protected override IQueryable<Frame<CustomFieldValuePacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<CustomFieldValuePacket>> DbSet)
    {
        // Only values attached to matters are handled here.
        return DbSet.Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket);
    }

    protected override async System.Threading.Tasks.Task<JsonBase<long>> InjectItemAsync(Frame<CustomFieldValuePacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson User)
    {
        // Throws if the parent matter has no result yet.
        var EntityId = StorageAccess.GetOrThrow(Input, x => x.Parent.Id, MatterResults);
        var Request = AgentHelpers.GetCustomFieldCommand(
            StorageAccess,
            Input,
            CustomFieldDefinitionParentType.Case,
            ContactResults,
            MatterResults,
            CustomFieldDefinitionFieldTypes,
            CustomFieldDefinitions,
            CustomFieldPresetResults);
        await Concurrent_Http_Requests.InvokeAsync(() => ApiClient.Matter.UpdateAsync(EntityId, Request));
        // The result stored for the value is the matter's id; UpdateAsync's response is not used.
        return new JsonBase<long>() { Id = EntityId };
    }
}
