/*
 * Turns each matter attribute option read from the cache into packets: an optional matter packet,
 * and two optional custom field values. The item's Key is the matter's own id. Its Parent is the
 * client relation, and the two are combined into one aggregate id when a parent is present.
 * Workspaces are looked up by the raw (Parent, Key) pair. They feed the matter description and the
 * serialized source content. The Include_Matter and Include_MatterCustomFieldValue switches decide
 * which packets are yielded.
 */
using UniversalMigrator.Extract.NetDocuments.Extensions;

namespace UniversalMigrator.Extract.NetDocuments.Agents;

internal class MatterAgent : Agent<AttributeOptionJson, Include_Any>
{
    public required Include_Matter Include_Matter
    {
        protected get; init;
    }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue
    {
        protected get; init;
    }
    public required MatterAttributeOptionApiQuery Cache
    {
        protected get; init;
    }
    public required WorkspaceApiCache_ByClientByMatter Workspaces
    {
        protected get; init;
    }
    public required WorkspaceOverviewApiCache Descriptions
    {
        protected get; init;
    }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(AttributeOptionJson Input, QueryExtractorInputContext InputContext,
        AgentContext AgentContext)
    {
        string RelationId = Input.Parent ?? global::System.String.Empty;
        string Id = Input.Key ?? global::System.String.Empty;
        string PacketType = MigrationDbContextTables.MatterPacket;

        // A blank parent leaves Id as the bare key, so such matters are not scoped to a client.
        if (RelationId.IsNotBlank())
        {
            Id = Frame.AggregateId(RelationId, Id);
        }
        // The lookup uses the raw, possibly null, Parent and Key rather than the defaulted
        // strings. The result is materialized because it is both counted and serialized.
        List<NevJson> Workspaces_ = Workspaces.ByIds[(Input.Parent, Input.Key)].ToList();

        if (Include_Matter.IsEnabled())
        {
            string ReferenceCode = Input.Key ?? global::System.String.Empty;
            string Subject = Input.Description ?? global::System.String.Empty;
            string Description = global::System.String.Empty;

            // The overview description is taken only when exactly one workspace matches. Zero or
            // several matches leave Description empty.
            if (Workspaces_.Count is 1)
            {
                NevJson? Container = Workspaces_.FirstOrDefault();

                if (Container != null)
                {
                    Description = Descriptions.ById.TryGetValue(Container.EnvId, null)?.Description ?? global::System.String.Empty;
                }
            }
            // The anonymous wrapper keeps the attribute option and all its matching workspaces
            // together in the packet's serialized source.
            var Content = new { Output = Input, Pairs = Workspaces_ };
            var Status = PacketStatus.Active;

            // Any non-null Closed value marks the matter closed, and the same value is stored as
            // Date_Closed.
            if (Input.Closed is not null)
            {
                Status = PacketStatus.Closed;
            }
            var Packet = new Frame<MatterPacket>()
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    ReferenceCode = ReferenceCode,
                    Subject = Subject,
                    Description = Description,
                    Date_Closed = Input.Closed,
                    ClientContact = { Id = RelationId }
                },
                Source = { Content = Serialize(Content) }
            };
            var Created = Packet.Create();

            yield return Created;
        }
        if (Include_MatterCustomFieldValue.IsEnabled())
        {
            (string, object)[] Pairs = [(CustomFieldDefinitionPacketNames.Custom_Type, Input.Type), (CustomFieldDefinitionPacketNames.Litigation_Hold, Input.Hold)];

            foreach ((string CustomFieldDefinitionRelationId, object Value) in Pairs)
            {
                var Packet_ = new Frame<CustomFieldValuePacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, CustomFieldDefinitionRelationId),
                        Value = CustomFieldValuePacket.StringValue(Value),
                        Parent = PolymorphicIds.From(Id, PacketType),
                        CustomFieldDefinition = { Id = Frame.AggregateId(PacketType, CustomFieldDefinitionRelationId) },
                    }
                };
                Frame<CustomFieldValuePacket>? Created_ = Packet_.CreateIfValid();

                yield return Created_;
            }
        }
        yield break;
    }
    protected override IAsyncEnumerable<AttributeOptionJson> GetItemsAsync(CancellationToken Token) => Cache;
}
