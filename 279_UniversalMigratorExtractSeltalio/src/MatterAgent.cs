/*
 * Turns each Seltalio matter record into a series of migration packets: the matter itself, its
 * responsible and originating attorney links, a rate class and that rate class's assignment to the
 * matter, and custom field values. Custom field values come both from the matter schema and from a
 * fixed set of source fields. GetItemsAsync hands back the injected query object as the item
 * source, and ConvertItemAsync yields the packets for one item lazily. Each group of packets is
 * gated by its own include flag through FlagOptions.IsEnabled, so any combination can be emitted.
 * The status picklist, stage activity, table and schema lookups arrive through required init
 * properties.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Common.SalesForceBase;
using Framework;

namespace UniversalMigrator.Extract.Seltalio.Agents;

/// <summary>
/// Agent over MatterJson items, with every dependency supplied once at construction.
/// </summary>
internal class MatterAgent : Agent<MatterJson, Include_Any>
{

    /// <summary>
    /// Being required and init-only, each of these must be set in the object initializer; the
    /// Include_ values are the flags that switch each packet group on or off.
    /// </summary>
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    public required Include_RateClass Include_RateClass { protected get; init; }
    public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { protected get; init; }
    public required MatterApiQuery Cache { protected get; init; }
    public required MatterStatusPicklistCache StatusList { protected get; init; }
    public required MatterStageActivityApiCache MatterStageActivityCache { protected get; init; }
    public required TableNameResolver TableNames { protected get; init; }
    public required TableApiCache Tables { protected get; init; }
    public required MatterSchemaApiCache Schemas { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {

        // A missing source id becomes an empty string, which then feeds every packet id and
        // aggregate id below.
        string MatterId = Input.Id ?? "";
        string MatterTableName = MigrationDbContextTables.MatterPacket;

        if (FlagOptions.IsEnabled(Include_Matter))
        {
            // Archived from GetPacketStatus wins outright; otherwise the picklist text can
            // override the base status.
            PacketStatus Status = GetPacketStatus(Input);
            if (Status !=  PacketStatus.Archived ) 
            {
                // The raw status text is compared with the picklist's Open and Closed values; if
                // it matches neither, the status from GetPacketStatus is kept.
                if (Input.seltalio_pm__Status__c.AsText().Equals(StatusList.Item_Open?.Value)) { Status = PacketStatus.Active; }
                else if (Input.seltalio_pm__Status__c.AsText().Equals(StatusList.Item_Closed?.Value)) { Status = PacketStatus.Closed; }
            }
            

            string MatterStageId = "";
            // The stage id comes from the stage activity's original matter stage; if the activity
            // isn't cached or has no original stage, the id stays empty.
            if (MatterStageActivityCache.ById.TryGetValue(Input.seltalio_pm__Matter_Stage_Activity__c)?.seltalio_pm__Original_Matter_Stage__c is {} StageIdValue)
            {
                MatterStageId = StageIdValue;
            }

            // Original carries the mapped matter fields, while Source keeps the serialized input
            // and its view URL alongside them.
            yield return new Frame<MatterPacket>
            {
                Original = {
                Status = Status,

                Id = MatterId,
                ReferenceCode = Input.Name ?? "",
                Subject = Input.seltalio_pm__Display_Name__c ?? "",
                Description = Input.seltalio_pm__Description__c ?? "",
                Date_Closed = Input.seltalio_pm__Closed_Date__c,
                Date_Opened = Input.seltalio_pm__Open_Date__c,
                Date_Pended = Input.seltalio_pm__Pending_Date__c,
                ClientContact = { Id = Input.seltalio_pm__Client__c ?? "" },
                MatterStage = { Id = MatterStageId },
                PracticeArea = { Id = Input.seltalio_pm__Case_Type__c ?? "" },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }
            .WithMeta(Input)
            .Create();
        }

        // Both attorney roles share the single participating-user flag.
        var IncludeParticipants = FlagOptions.IsEnabled(Include_MatterParticipatingUser);
        (bool, string, string)[] Roles =
        [
            (IncludeParticipants, CustomFieldDefinitionPacketNames.ResponsibleAttorney, Input.seltalio_pm__Principal_Attorney__c ?? ""),
            (IncludeParticipants, CustomFieldDefinitionPacketNames.OriginatingAttorney, Input.seltalio_pm__Originating_Attorney__c ?? ""),
        ];
        // One participant packet per role; when the flag is off, the loop skips every entry.
        foreach ((var Include, var RoleName, var RoleUserId) in Roles)
        {
            if (!Include) { continue; }
            // Status here comes straight from GetPacketStatus, without the picklist adjustment
            // applied to the matter packet.
            yield return new MatterParticipatingEntityPacket
            {
                Status = GetPacketStatus(Input),

                Id = Frame.AggregateId(MatterId, RoleName),
                Matter = { Id = MatterId },
                Participant =
                {
                    Type = MigrationDbContextTables.UserPacket,
                    Id = RoleUserId,
                    Role = RoleName,
                },
            }
            .CreateIfValid();
        }


        // One rate class per matter, reusing the matter id as its id and the matter name as its
        // subject.
        if (FlagOptions.IsEnabled(Include_RateClass))
        {
            yield return new RateClassPacket
            {
                Id = MatterId,
                Subject = Input.Name ?? "",
            }
            .WithMeta(Input)
            .Create();
        }
        // The assignment links the rate class that shares the matter's id to the matter, addressed
        // by id plus the matter packet table name.
        if (FlagOptions.IsEnabled(Include_RateClassAssignedToMatter))
        {
            yield return new RateClassAssignedToEntityPacket
            {
                Id = MatterId,
                RateClass = { Id = MatterId },
                AssignedTo = PolymorphicIds.From(MatterId, MatterTableName),
            }
            .WithMeta(Input)
            .Create();
        }

        // Schema-driven values are emitted only when the schema cache holds a value.
        if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue) &&
            Schemas.Value is {} MatterSchema)
        {
            // A fresh reader is built for each matter item.
            MatterSchemaReader MatterCustomValueReader = new();

            foreach (var CustomFieldValuePacket in MatterCustomValueReader.GetCustomFieldValues(Tables, TableNames, Input, MatterSchema))
            {
                yield return CustomFieldValuePacket;
            }
        }

        // These fixed fields are emitted whenever the flag is on, even when no schema is
        // available.
        if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
        {
            (string CustomFieldName, string Value)[] StandardFields =
            [
                (CustomFieldDefinitionPacketNames.CourtCase_Number              ,   CustomFieldValuePacket.StringValue(Input.seltalio_pm__Docket_Number__c)          ),
                (CustomFieldDefinitionPacketNames.Incident_Date                 ,   CustomFieldValuePacket.StringValue(Input.seltalio_pm__Incident_Date__c)          ),
                (CustomFieldDefinitionPacketNames.Location                      ,   CustomFieldValuePacket.StringValue(Input.seltalio_pm__Matter_Location__c)        ),
                (CustomFieldDefinitionPacketNames.Statute_Date                  ,   CustomFieldValuePacket.StringValue(Input.seltalio_pm__Statute_Of_Limitations__c) ),
                (CustomFieldDefinitionPacketNames.OpposingParty                 ,   CustomFieldValuePacket.StringValue(Input.seltalio_pm__OpposingParty__c)           ),
                (CustomFieldDefinitionPacketNames.Intake_Lost_Reason            ,   CustomFieldValuePacket.StringValue(Input.seltalio_pm__Lost_Reason__c)             ),
                (CustomFieldDefinitionPacketNames.CaseManager                   ,   CustomFieldValuePacket.StringValue(Input.seltalio_pm__lit_Case_Manager__c)        ),
            ];
            foreach (var (CustomFieldName, Value) in StandardFields)
            {
                // The value id combines matter id, table and field name, while the definition id
                // leaves out the matter id, so every matter points at one shared definition per
                // field.
                yield return new CustomFieldValuePacket
                {
                    Id = Frame.AggregateId(MatterId, MatterTableName, CustomFieldName),
                    Value = Value,
                    Parent = PolymorphicIds.From(MatterId, MatterTableName),
                    CustomFieldDefinition =
                    {
                        Id = Frame.AggregateId(MatterTableName, CustomFieldName),
                    },
                }
                .CreateIfValid();
            }
        }

    }


    /// <summary>
    /// The cancellation token is not passed on; the cached query is returned as the async sequence.
    /// </summary>
    protected override IAsyncEnumerable<MatterJson> GetItemsAsync(System.Threading.CancellationToken Token)
    {
        return Cache;
    }
}
