/*
 * Reads workspace search results and records each workspace's EnvId as a custom field value on its
 * parent. The parent is resolved through the contact and matter attribute caches. Nothing is
 * yielded unless Include_MatterCustomFieldValue is enabled.
 */
using UniversalMigrator.Extract.NetDocuments.Extensions;

namespace UniversalMigrator.Extract.NetDocuments.Agents;

internal class MatterCustomFieldValueAgent : Agent<NevJson, Include_Any>
{
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue
    {
        protected get; init;
    }
    public required WorkspaceSearchApiCache Cache
    {
        protected get; init;
    }
    public required ContactAttributeApiCache ContactAttribute
    {
        protected get; init;
    }
    public required MatterAttributeApiCache MatterAttribute
    {
        protected get; init;
    }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(NevJson Input, QueryExtractorInputContext InputContext,
        AgentContext AgentContext)
    {
        (string RelationId, string Matter) = GetParent(Input, ContactAttribute, MatterAttribute);
        
        if (Include_MatterCustomFieldValue.IsEnabled())
        {
            // This is built with the same table-plus-name scheme MatterAgent uses for its
            // definitions, so it points at a matter-level definition.
            string CustomFieldDefinitionRelationId = Frame.AggregateId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.NetDocuments_Workspace_Id);
            // Adding EnvId to the id keeps the values distinct when one parent has several
            // workspaces. A missing DocId or EnvId becomes an empty string.
            var Packet = new Frame<CustomFieldValuePacket>()
            {
                Original =
                {
                    Status = PacketStatus.Created,
                    Id = Frame.AggregateId(RelationId, CustomFieldDefinitionRelationId, Input.EnvId),
                    ReferenceCode = Input.DocId ?? global::System.String.Empty,
                    Value = Input.EnvId ?? global::System.String.Empty,
                    Parent = PolymorphicIds.From(RelationId, Matter),
                    CustomFieldDefinition = { Id = CustomFieldDefinitionRelationId }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input, null)
                }
            };
            Frame<CustomFieldValuePacket>? Created = Packet.Create();

            yield return Created;
        }
        yield break;
    }
    protected override IAsyncEnumerable<NevJson> GetItemsAsync(CancellationToken Token) => Cache;
}
