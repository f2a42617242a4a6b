/*
 * Converts grouped legacy matter records into migration packets: one matter packet, a fixed set of
 * custom field values and one participant packet per staff role slot. GetItemsAsync supplies the
 * groups from the shared matter cache, and ConvertItemAsync turns each group into a stream of
 * packets. Each of the three output blocks runs only when its own include flag is enabled. Every
 * packet a group produces is tied back to its matter through the same text matter id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

/// <summary>
/// Consumes groups of legacy matters keyed by a long and yields several packet kinds per group,
/// which is why the output element type is object.
/// </summary>
internal class MatterAgent : Agent<IGrouping<long, Legacy.Matter>, Include_Any>
{
    /// <summary>
    /// Each include flag gates one block of ConvertItemAsync on its own, so disabling one leaves
    /// the other two outputs unchanged.
    /// </summary>
    public required Include_Matter Include_Matter { protected get; init; }

    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

    /// <summary>
    /// Holds the grouped matters that GetItemsAsync enumerates.
    /// </summary>
    public required Legacy.MatterCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(IGrouping<long, Legacy.Matter> Group, QueryExtractorInputContext InputContext)
    {
        // Only the first record of each group is read; any other records sharing the key
        // contribute nothing.
        Legacy.Matter legacyMatter = Group.First();
        // The decimal text of the id (for example, 42 becomes "42") serves as the matter packet id
        // and as the owner id that links the custom field and participant packets back to this
        // matter.
        string matterId = $"{legacyMatter.Id}";

        if (Include_Matter.IsEnabled())
        {
            // A stage text equal to a.ca.ayb() gives Invisible, one equal to a.ca.ayc() gives
            // Archived, and any other stage gives Visible.
            PacketStatus status = (legacyMatter.MatterStage.AsText().Equals(a.ca.ayb()) ? PacketStatus.Invisible : (legacyMatter.MatterStage.AsText().Equals(a.ca.ayc()) ? PacketStatus.Archived : PacketStatus.Visible));

            // The closed, retained and intake dates are shifted into the target time zone, while
            // the created and updated timestamps are copied as they are.
            Frame<MatterPacket> frame = new()
            {
                Original =
                {
                    Status = status,
                    Id = matterId,
                    ReferenceCode = legacyMatter.DisplayNumber,
                    Subject = legacyMatter.Subject,
                    Description = legacyMatter.Description,
                    Date_Closed = legacyMatter.Closed_Date.WithTimeZone(TargetTimeZone.Value),
                    Date_Opened = legacyMatter.Retained_Date.WithTimeZone(TargetTimeZone.Value),
                    Date_Pended = legacyMatter.Intake_Date.WithTimeZone(TargetTimeZone.Value),
                    ClientContact =
                    {
                        Id = GetClientContactId(legacyMatter.ClientId)
                    },
                    MatterStage =
                    {
                        Id = legacyMatter.MatterStage
                    },
                    PracticeArea =
                    {
                        Id = legacyMatter.PracticeArea
                    },
                    Created =
                    {
                        At = legacyMatter.Created_At
                    },
                    Updated =
                    {
                        At = legacyMatter.Updated_At
                    }
                }
            };

            yield return frame.Create();
        }

        // Five fixed fields are emitted. The court number is passed as it is, and the incident
        // date, referral type, referral source and statute date go through
        // CustomFieldValuePacket.StringValue.
        if (Include_MatterCustomFieldValue.IsEnabled())
        {
            (string, string, string, string)[] customPacketSource = [(MigrationDbContextTables.MatterPacket, matterId, CustomFieldDefinitionPacketNames.CourtCase_Number, legacyMatter.CourtNumber), (MigrationDbContextTables.MatterPacket, matterId, CustomFieldDefinitionPacketNames.Incident_Date, CustomFieldValuePacket.StringValue(legacyMatter.Injured_Date)), (MigrationDbContextTables.MatterPacket, matterId, CustomFieldDefinitionPacketNames.Referral_Type, CustomFieldValuePacket.StringValue(legacyMatter.Source_Type)), (MigrationDbContextTables.MatterPacket, matterId, CustomFieldDefinitionPacketNames.Referral_Source, CustomFieldValuePacket.StringValue(legacyMatter.Source_Name)), (MigrationDbContextTables.MatterPacket, matterId, CustomFieldDefinitionPacketNames.Statute_Date, CustomFieldValuePacket.StringValue(legacyMatter.Statute_Date))];

            (string, string, string, string)[] array = customPacketSource;

            // Each tuple holds the owner table name, matter id, definition name and value. The
            // value id combines all three keys, so matter 42's court number and matter 43's get
            // different ids. The definition id uses only the table and name, so every matter
            // points at the same definition.
            foreach ((string, string, string, string) tuple in array)
            {
                (string Type_Text, string potential_Owner_Id, string Addendum, string Value) = tuple;

                Frame<CustomFieldValuePacket> frame = new()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Type_Text, potential_Owner_Id, Addendum),
                        Value = Value,
                        Parent = PolymorphicIds.From(potential_Owner_Id, Type_Text),
                        CustomFieldDefinition =
                        {
                            Id = Frame.AggregateId(Type_Text, Addendum)
                        }
                    }
                };

                yield return frame.CreateIfValid()!;
            }
        }

        // Nine role slots are each paired with a role name, and a packet is attempted for every
        // slot, whether or not a user is assigned to it.
        if (Include_MatterParticipatingUser.IsEnabled())
        {
            (long? legacyUserId, string role)[] customPacketSource = [(legacyMatter.AccountantUserId, CustomFieldDefinitionPacketNames.Accountant), (legacyMatter.AssistantUserId, CustomFieldDefinitionPacketNames.AssistingAttorney), (legacyMatter.IntakeUserId, CustomFieldDefinitionPacketNames.IntakeSpecialist), (legacyMatter.LeadAttorneyUserId, CustomFieldDefinitionPacketNames.ResponsibleAttorney), (legacyMatter.LienNegotiatorUserId, CustomFieldDefinitionPacketNames.LienNegotiator), (legacyMatter.LitigationAssistantUserId, CustomFieldDefinitionPacketNames.LitigationAssistant), (legacyMatter.LitigationAttorneyUserId, CustomFieldDefinitionPacketNames.LitigationAttorney), (legacyMatter.ManagerUserId, CustomFieldDefinitionPacketNames.CaseManager), (legacyMatter.SupervisingAttorneyUserId, CustomFieldDefinitionPacketNames.SupervisingAttorney)];

            (long? legacyUserId, string role)[] array = customPacketSource;

            foreach ((long? legacyUserId, string role) tuple2 in array)
            {
                (long? legacyUserId, string role) tuple3 = tuple2;
                // A null user id interpolates to an empty string, so an unassigned role yields an
                // empty participant id and an aggregate id whose last part is empty.
                long? legacyUserId2 = tuple3.legacyUserId;
                string item = tuple3.role;

                // The id combines matter, role and user, so one user holding two roles on the same
                // matter yields two distinct packets.
                Frame<MatterParticipatingEntityPacket> frame = new()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(matterId, item, $"{legacyUserId2}"),
                        Matter =
                        {
                            Id = matterId
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = $"{legacyUserId2}",
                            Role = item
                        }
                    }
                };

                yield return frame.CreateIfValid()!;
            }
        }
    }

    protected override IAsyncEnumerable<IGrouping<long, Legacy.Matter>> GetItemsAsync(CancellationToken Token)
    {
        // Exposes the cache's in-memory ByIds groups as an async sequence for the agent to
        // consume.
        return Cache.ByIds.ToAsyncEnumerable();
    }
}
