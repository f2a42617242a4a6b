/*
 * Turns each source matter into a matter packet and its custom field value packets, and each kind
 * has its own include switch. The matter's client, practice area and users are resolved through
 * injected caches and lookups. Timestamps are shifted into the target time zone. Two fixed custom
 * fields carry the client reference and external id, and their ids are built from the matter id
 * and the matter table name.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.CustomFieldDefinitionPacketNames;
using static UniversalMigrator.Storage.PacketStatus;
using static UniversalMigrator.Storage.CustomFieldValuePacket;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

internal class MatterAgent: Agent<Matter, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    public required MatterPropertyValueCache_ByMatterByProperty MatterProperties { protected get; init; }
    public required PropertyValueCache_ByPropertyBySubject PropertyValues { protected get; init; }
    public required ClientCache ClientCache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
    {
        var matterId = AgentExtensions.GetMatterId(Input.Id);
        // The matter table name scopes the composite ids built below, both for each value's Parent
        // and for its custom field definition.
        var matterTableName = MigrationDbContextTables.MatterPacket;

        if (Include_Matter.IsEnabled())
        {
            // NotProceeding and Completed both become Closed, and OnHold becomes Held. Unknown and
            // any unlisted status fall back to Open.
            var status = Input.Status switch
            {
                MatterStatus.NotProceeding => Closed,
                MatterStatus.InProgress => Open,
                MatterStatus.OnHold => Held,
                MatterStatus.Completed => Closed,
                MatterStatus.Unknown => Open,
                _ => Open,
            };
            // Deletion overrides the mapped status, so a deleted matter that is on hold is still
            // emitted as Deleted.
            if (Input.IsDeleted)
                status = Deleted;
            var clientContactId = GetEntity_ByClientId(Input.ClientId, ClientCache).GetEntityId();
            // The practice area is found in two steps. The matter's first PracticeArea property
            // value gives a string, and that string is then matched against the PracticeArea
            // values to get the id. If either step finds nothing, the ?. operators pass null on to
            // the final conversion.
            var practiceAreaValue = MatterProperties.ByIds[(Input.Id, PropertyValueIds.PracticeArea)].FirstOrDefault()?.StringValue;
            var practiceAreaId = (PropertyValues.GetValues(PropertyValueIds.PracticeArea, practiceAreaValue).FirstOrDefault()?.Id).GetPropertyValueId();
            yield return new MatterPacket
            {
                Status = status,
                Id = matterId,
                ReferenceCode = Input.ReferenceCode,
                Subject = Input.Subject,
                Description = Input.Description,
                ClientContact = { Id = clientContactId },
                PracticeArea = { Id = practiceAreaId },
                Created =
                {
                    At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                    By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName)),
                },
                Updated =
                {
                    At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                    By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName)),
                },
            }.Create();
        }

        // Each matter yields one value packet per entry in records. Its Id combines matter id,
        // table name and field name, so it is unique per matter and field. The definition Id omits
        // the matter id, so all matters share one definition per field name.
        if (Include_MatterCustomFieldValue.IsEnabled())
        {
            (PacketStatus Status, string Name, string Value)[] records =
            [
                (Open, External_ReferenceCode, StringValue(Input.ClientReference)),
                (Open, External_Id, StringValue(Input.ExternalId)),
            ];
            foreach (var record in records)
            {
                yield return new CustomFieldValuePacket
                {
                    Status = record.Status,
                    Id = Frame.AggregateId(matterId, matterTableName, record.Name),
                    Value = record.Value,
                    Parent = PolymorphicIds.From(matterId, matterTableName),
                    CustomFieldDefinition = { Id = Frame.AggregateId(matterTableName, record.Name) },
                }.CreateIfValid();
            }
        }
    }
}
