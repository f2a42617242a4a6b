/*
 * Converts one legacy Matter record into a lazily yielded stream of migration packets, each
 * wrapped in a Frame. Four independent sections each check their own include option through
 * FlagOptions.IsEnabled. They emit the matter packet, one participating-user packet per role, one
 * custom field value packet per listed field, and one office participation packet. Every section
 * derives its ids from the single matter id computed from Input.Id, so child packets refer back to
 * the same matter. Status and picklist data come from lookup objects injected as required init
 * properties.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Extract.MatterSphere.Legacy;
using UniversalMigrator.Common;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using FlagOptions = UniversalMigrator.Agents.FlagOptions;

namespace UniversalMigrator.Extract.MatterSphere.Agents;

/// <summary>
/// Supplies the per-item conversion for Matter inputs through the ConvertItemAsync override; the
/// include and lookup properties must all be set at construction because they are required.
/// </summary>
internal class MatterAgent : Agent<Matter, Include_Any>
{
    /// <summary>
    /// Each Include_* option switches one output section on or off; the getter is protected, so
    /// only the agent and derived types read it.
    /// </summary>
    public required Include_Matter Include_Matter { protected get; init; }

    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

    public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }

    public required PicklistItemLookup_ByTypeByCodeByCulture Picklists { protected get; init; }

    /// <summary>
    /// Queried through its ByIds map with the matter's status id to decide whether the matter
    /// packet is Active or Invalid.
    /// </summary>
    public required MatterStatusCache_ByReferenceCode MatterStatusCache { protected get; init; }

    /// <summary>
    /// Declared async but contains no await. Results are typed as object so frames of different
    /// packet types share one stream, in the order matter, participants, custom fields, office.
    /// Nothing runs until the caller enumerates.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
    {
        // Computed once and reused as the matter packet id, as the parent reference and as the
        // base of every aggregated child id.
        var matterId = AgentExtensions.GetMatterId(Input.Id);
        // Serves both as the polymorphic parent and participant type and as the table argument
        // when building static custom field definition ids.
        string matterTable = Storage.MigrationDbContextTables.MatterPacket;

        // MatterPacket
        if (FlagOptions.IsEnabled(Include_Matter))
        {
            // TryGetValue falls back to null for an unknown status id, and FirstOrDefault gives
            // null for an empty list, so mstatus may be null.
            var mstatus = MatterStatusCache.ByIds.TryGetValue(Input.MatterStatusId, null)?.FirstOrDefault();

            var matterStatus = PacketStatus.Active;
            // Only an explicit false downgrades the status. With no cached status,
            // mstatus?.Can_CreateTimeEntry is null, null == false is false, and the matter stays
            // Active.
            if (mstatus?.Can_CreateTimeEntry == false)
            {
                matterStatus = PacketStatus.Invalid;
            }
            // This frame goes through WithMeta and Create, while the other sections call
            // CreateIfValid.
            yield return new Frame<MatterPacket>
            {
                Original =
                {
                    Status = matterStatus,
                    Id = matterId,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    Date_Closed = Input.Closed_At,
                    ClientContact = { Id = AgentExtensions.GetClientId(Input.ClientId) },
                    PracticeArea = { Id = Input.MatterTypeId.GetMatterTypeId() }
                }
            }.WithMeta(Input, TargetTimeZone).Create();
        }
        // A user id can be null when the matter has no user in that role. The role name feeds the
        // aggregated id, giving at most one packet per role per matter.
        if (FlagOptions.IsEnabled(Include_MatterParticipatingUser))
        {
            (string name, string? userId)[] names =
            [
                // Participant(User) Role(Responsible Attorney)
                ( CustomFieldDefinitionPacketNames.ResponsibleAttorney, Input.ResponsibleUserId.GetUserId() ),

                // Participant(User) Role(Principal)
                ( CustomFieldDefinitionPacketNames.Principle, Input.PrincipalUserId.GetUserId() ),

                // Participant(User) Role(Manager)
                ( CustomFieldDefinitionPacketNames.Manager, Input.ManagerUserId.GetUserId() ),
            ];

            foreach (var (name, userId) in names)
            {
                yield return new Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(matterId, name),
                        Matter = { Id = matterId },
                        Participant =
                        {
                            Type = Storage.MigrationDbContextTables.UserPacket,
                            Id = userId,
                            Role = name
                        }
                    }
                }.CreateIfValid();
            }
        }

        // MatterCustomFieldValuePacket
        if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
        {
            // The lookup returns the first picklist item for the given type and id, or null. Null
            // flows through ?.Id into the Get*Id helpers below.
            var marketingSource = Picklists.GetByIds(PicklistItemTypes.MarketingSource, Input.MarketingSourceId).FirstOrDefault();
            var matterStatus = Picklists.GetByIds(PicklistItemTypes.MatterStatus, Input.MatterStatusId).FirstOrDefault();

            (string fieldCode, string? value)[] programaticallFieldValues =
            [
                // Custom Fields
                ( AgentExtensions.GetStaticCustomFieldDefinitionId(matterTable, CustomFieldDefinitionPacketNames.Special_Note), Input.Notes ),
                ( AgentExtensions.GetStaticCustomFieldDefinitionId(matterTable, CustomFieldDefinitionPacketNames.Billing_Note), Input.AlertNote ),
                ( AgentExtensions.GetStaticCustomFieldDefinitionId(matterTable, CustomFieldDefinitionPacketNames.ConflcitCheck_Note), Input.ConflictNotes ),
                ( AgentExtensions.GetStaticCustomFieldDefinitionId(matterTable, CustomFieldDefinitionPacketNames.External_Note), Input.ExternalNotes ),
                ( AgentExtensions.GetStaticCustomFieldDefinitionId(matterTable, CustomFieldDefinitionPacketNames.Name_Nickname), Input.NickName ),

                // PicklistItems
                ( AgentExtensions.GetStaticCustomFieldDefinitionId(matterTable, CustomFieldDefinitionPacketNames.Marketing_Source), AgentExtensions.GetMarketingSourceId(marketingSource?.Id, matterTable) ),
                ( AgentExtensions.GetStaticCustomFieldDefinitionId(matterTable, CustomFieldDefinitionPacketNames.Custom_Status), AgentExtensions.GetMatterStatusId(matterStatus?.Id, matterTable) ),

                // UsersAndContacts
                ( AgentExtensions.GetStaticCustomFieldDefinitionId(matterTable, CustomFieldDefinitionPacketNames.ReferredBy), Input.SourceContactId.GetContactId() ),
                ( AgentExtensions.GetStaticCustomFieldDefinitionId(matterTable, CustomFieldDefinitionPacketNames.SourcedBy), Input.SourceUserId.GetUserId() ),

                // Other
                ( AgentExtensions.GetStaticCustomFieldDefinitionId(matterTable, CustomFieldDefinitionPacketNames.Archive_Date), CustomFieldValuePacket.StringValue(Input.Archived_At) ),
                ( AgentExtensions.GetStaticCustomFieldDefinitionId(matterTable, CustomFieldDefinitionPacketNames.Archive_ReferenceCode), Input.Archived_Reference ),
                ( AgentExtensions.GetStaticCustomFieldDefinitionId(matterTable, CustomFieldDefinitionPacketNames.Destroyed_At), CustomFieldValuePacket.StringValue(Input.Destroyed_At) ),
            ];

            // Yields one packet per field pair. Combining the matter id with the field code gives
            // each matter a distinct, repeatable id for each field, even when the value is null.
            foreach (var (fieldCode, value) in programaticallFieldValues)
            {
                yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(matterId, fieldCode),
                        Value = value,
                        Parent = PolymorphicIds.From(matterId, matterTable),
                        CustomFieldDefinition = { Id = fieldCode }
                    }
                }.CreateIfValid();
            }
        }

        // OfficeParticipatingEntityPacket(Matter)
        if (FlagOptions.IsEnabled(Include_OfficeParticipatingMatter))
        {
            // Reuses matterId as this packet's own id, so each matter yields at most one office
            // participation packet, with the matter itself as participant.
            yield return new Frame<OfficeParticipatingEntityPacket>
            {
                Original =
                {
                    Id = matterId,
                    Office = { Id = Input.BranchId.GetBranchId() },
                    Participant =
                    {
                        Type = matterTable,
                        Id = matterId
                    }
                }
            }.CreateIfValid();
        }
    }
}
