/*
 * Converts each legacy matter record from the matter cache into migration frames: a matter packet,
 * participant packets for five user roles, and a claim number custom field value. GetItemsAsync
 * supplies the items, and ConvertItemAsync reads the client and note caches to fill in related
 * data. Each group of frames is produced only when its include setting is enabled. For every
 * matter, the groups are yielded in a fixed order: matter, then participants, then custom fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class MatterAgent : Agent<Matter, Include_Any>
{
    /// <summary>
    /// Each Include_ setting gates one group of output frames in ConvertItemAsync.
    /// </summary>
    public required Include_Matter Include_Matter { protected get; init; }

    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

    /// <summary>
    /// The cache is enumerated directly as the input sequence for this agent.
    /// </summary>
    public required MatterCache Cache { protected get; init; }

    public required MatterStageCache Statuses { protected get; init; }

    public required ClientCache Clients { protected get; init; }

    /// <summary>
    /// Notes are looked up by note id to resolve the matter's description and comment text.
    /// </summary>
    public required ContactMatterNoteCache Notes { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
    {
        // The matter id string becomes the matter packet id and the prefix of every participant
        // and custom field aggregate id.
        var Id = $"{Input.Id}";
        // A missing client makes the lookup yield null, so the client contact id interpolates to
        // an empty string.
        var CCID = Clients.ById.TryGetValue(Input.Client_Id, null)?.Contact_Id;

        if (Include_Matter.IsEnabled())
        {
            // A null status becomes an empty string, which maps to Archived and is also used as
            // the stage id. For example, "Rx" maps to Active, "Pxx" to Draft, and any unlisted
            // code such as "X" to Archived.
            var Status = Input.MatterStatus_Id ?? string.Empty;
            PacketStatus Converted = Status switch
            {
                "A" or "Rx" => PacketStatus.Active,
                "Pxx" => PacketStatus.Draft,
                "C" or "I" => PacketStatus.Archived,
                _ => PacketStatus.Archived
            };

            // Missing or blank notes are dropped before joining, so a matter with only a comment
            // note gets that text alone as its description.
            var Descriptions = new[]
            {
                Notes.ById.TryGetValue(Input.DescriptionNote_Id, null)?.Description
                , Notes.ById.TryGetValue(Input.CommentNote_Id, null)?.Description
            }.WhereIsNotBlank().JoinLine(1);

            yield return new Frame<MatterPacket>
            {
                Original =
                {
                    Status = Converted
                    , Id = Id
                    , ReferenceCode = Input.DisplayNumber
                    , Subject = Input.DisplayName
                    , Description = Descriptions
                    , Date_Closed = Input.Closed_At
                    , Date_Opened = Input.Opened_At
                    , ClientContact = { Id = $"{CCID}" }
                    , MatterStage = { Id = Status }
                    , PracticeArea = { Id = Input.PracticeArea_Id ?? string.Empty }
                    , Created =
                    {
                        At = Input.Created_At
                        , By = PolymorphicIds.FromUser($"{Input.Created_By}")
                    }
                    , Updated =
                    {
                        At = Input.Updated_At
                        , By = PolymorphicIds.FromUser($"{Input.Updated_By}")
                    }
                }
            }.Create();
        }

        if(Include_MatterParticipatingUser.IsEnabled())
        {
            // Key is the source property name, so each role gets a distinct aggregate id within
            // one matter. A null user id interpolates to an empty string.
            var Assignments = new[]
            {
                (
                    IsEnabled: Include_MatterParticipatingUser.IsEnabled()
                    , Key: nameof(Input.ResponsibleUser_Id)
                    , User_Id: $"{Input.ResponsibleUser_Id}"
                    , Role: CustomFieldDefinitionPacketNames.OriginatingAttorney
                ),
                (
                    IsEnabled: Include_MatterParticipatingUser.IsEnabled()
                    , Key: nameof(Input.BillingUser_Id)
                    , User_Id: $"{Input.BillingUser_Id}"
                    , Role: CustomFieldDefinitionPacketNames.ResponsibleAttorney
                ),
                (
                    IsEnabled: Include_MatterParticipatingUser.IsEnabled()
                    , Key: nameof(Input.AssignedUser_Id)
                    , User_Id: $"{Input.AssignedUser_Id}"
                    , Role: CustomFieldDefinitionPacketNames.AssistingAttorney
                ),
                (
                    IsEnabled: Include_MatterParticipatingUser.IsEnabled()
                    , Key: nameof(Input.Opened_By_UserId)
                    , User_Id: $"{Input.Opened_By_UserId}"
                    , Role: CustomFieldDefinitionPacketNames.IntakeSpecialist
                ),
                (
                    IsEnabled: Include_MatterParticipatingUser.IsEnabled()
                    , Key: nameof(Input.Closed_By_UserId)
                    , User_Id: $"{Input.Closed_By_UserId}"
                    , Role: CustomFieldDefinitionPacketNames.Archiver
                ),
            };

            foreach (var Assignment in Assignments)
            {
                if (!Assignment.IsEnabled)
                {
                    continue;
                }

                // Each participant frame carries the serialized source matter as its Source
                // content.
                yield return new Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, Assignment.Key)
                        , Matter = { Id = Id }
                        , Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket
                            , Id = Assignment.User_Id
                            , Role = Assignment.Role
                        }
                    }
                    , Source =
                    {
                        Content = SerializeToString(Input)
                    }
                }.CreateIfValid();
            }
        }

        if (Include_MatterCustomFieldValue.IsEnabled())
        {
            // The tuple holds the parent table, the definition name and the value. A null claim
            // number is stored as an empty string.
            var ClaimReference = (
                MigrationDbContextTables.MatterPacket
                , CustomFieldDefinitionPacketNames.ClaimNumber
                , Input.ClaimNumber ?? string.Empty
            );

            var CustomFields = new[]
            {
                ClaimReference
            };

            foreach (var CustomField in CustomFields)
            {
                // Item2 serves as both the definition id and the aggregate id suffix, so one value
                // exists per definition per matter.
                yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, CustomField.Item2)
                        , Value = CustomField.Item3
                        , Parent = PolymorphicIds.From(Id, CustomField.Item1)
                        , CustomFieldDefinition = { Id = CustomField.Item2 }
                    }
                }.CreateIfValid();
            }
        }
    }

    /// <summary>
    /// The cancellation token is not used here; enumeration relies on the cache's own iteration.
    /// </summary>
    protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token) => Cache;
}
