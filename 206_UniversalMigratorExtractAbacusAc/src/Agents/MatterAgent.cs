/*
 * Turns matter records, grouped by client code and matter code, into migration packets: the matter
 * itself, links for two timekeeper roles, custom field values and notes. GetItemsAsync streams the
 * groups from the cache. ConvertItemAsync walks each group's matters in order and gives each one a
 * statement id that all of its child packets point to. Each kind of packet has its own include
 * flag, and child packets still point to the statement id when the matter packet itself is
 * switched off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AbacusAccounting.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AbacusAccounting.Agents;

internal class MatterAgent : Agent<IGrouping<(string ClientCode, string MatterCode), Matter>, Include_Any>
{
    /// <summary>
    /// The Include_* properties are only used as keys passed to FlagOptions.IsEnabled, which
    /// decides which packet kinds are emitted.
    /// </summary>
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    /// <summary>
    /// Supplies the grouped matters that GetItemsAsync returns unchanged.
    /// </summary>
    public required MatterCache_ByClientCodeByMatterCode Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(IGrouping<(string ClientCode, string MatterCode), Matter> Group, QueryExtractorInputContext InputContext)
    {
        // Derived once per group from the key, so every matter in the group starts from the same
        // base id.
        var MatterId = GetMatterId(Group.Key.ClientCode, Group.Key.MatterCode);
        foreach ((var Index, var Matter) in Group.WithIndexes())
        {
            // The first matter keeps the base id. Later matters that share the same client and
            // matter codes get an aggregated id with their index, for example index 2 becomes
            // AggregateId(MatterId, "2"), so their packets don't clash.
            var StatementId = Index is 0 ? MatterId : Frame.AggregateId(MatterId, Index.ToString());
            // The matter table name serves as the parent type for custom fields and notes, and as
            // part of their ids.
            var ParentModule = MigrationDbContextTables.MatterPacket;
            
            if (FlagOptions.IsEnabled(Include_Matter))
            {
                Frame<MatterPacket> MatterFrame = new()
                {
                    Original =
                    {
                        Status = Matter.IsActive ? PacketStatus.Active : PacketStatus.Archived,
                        Id = StatementId,
                        ReferenceCode = Matter.MatterCode,
                        Subject = Matter.Reference,
                        Description = Matter.Remarks,
                        ClientContact = { Id = Group.Key.ClientCode },
                    }
                };
                // Only the matter frame goes through Create; the child frames below use
                // CreateIfValid.
                yield return FrameExtensions.Create(MatterFrame);
            }

            (bool, string, string, string)[] ParticipantPairs = [
                (FlagOptions.IsEnabled(Include_MatterParticipatingUser), Matter.AssignedTimekeeper, MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.ResponsibleAttorney),
                (FlagOptions.IsEnabled(Include_MatterParticipatingUser), Matter.OriginatingTimekeeper, MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.OriginatingAttorney),
                ];
            // Both entries are gated by the same participating-user flag. The participant id joins
            // the statement id with the role, so the responsible and originating entries stay
            // separate for the same matter.
            foreach ((bool Include, string UserCode, string UserModule, string UserRole) in ParticipantPairs)
            {
                if (Include)
                {
                    Frame<MatterParticipatingEntityPacket> ParticipantFrame = new()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(StatementId, UserRole),
                            Matter = { Id = StatementId },
                            Participant =
                            {
                                Type = UserModule,
                                Id = UserCode,
                                Role = UserRole,
                            }
                        }
                    };
                    // The timekeeper code is used directly as the user id, with the user table as
                    // the participant type.
                    yield return FrameExtensions.CreateIfValid(ParticipantFrame);
                }
            }

            if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
            {
                (string CustomFieldDefinitionName, string? Value)[] AttributePairs = [
                    (CustomFieldDefinitionPacketNames.External_ReferenceCode, CustomFieldValuePacket.StringValue(Matter.ClientCode)),
                    (CustomFieldDefinitionPacketNames.Archive_Box, CustomFieldValuePacket.StringValue(Matter.Archive_Box)),
                    (CustomFieldDefinitionPacketNames.Archive_Location, CustomFieldValuePacket.StringValue(Matter.Archive_Location)),
                    (Custom_AbacusId, CustomFieldValuePacket.StringValue(Matter.AbacusId)),
                ];
                // Each value id joins the statement id, the parent module and the definition name.
                // The definition id uses only the module and the name, so every matter points at
                // the same shared definition.
                foreach ((var CustomFieldDefinitionName, var Value) in AttributePairs)
                {
                    Frame<CustomFieldValuePacket> CustomFieldValueFrame = new()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(StatementId, ParentModule, CustomFieldDefinitionName),
                            Value = Value,
                            Parent = PolymorphicIds.From(StatementId, ParentModule),
                            CustomFieldDefinition = { Id = Frame.AggregateId(ParentModule, CustomFieldDefinitionName) },
                        }
                    };
                    yield return FrameExtensions.CreateIfValid(CustomFieldValueFrame);
                }
            }
            if (FlagOptions.IsEnabled(Include_MatterNote))
            {
                // Comments yields index and text pairs, and the index is added after
                // Constants.Comment in the note id to keep each comment's note distinct.
                foreach ((var CommentIndex, var Comment) in Matter.Comments)
                {
                    Frame<NotePacket> NoteFrame = new()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(StatementId, $"{Constants.Comment}{CommentIndex}"),
                            Description = TextMember.FromText(Comment),
                            Parent = PolymorphicIds.From(StatementId, ParentModule),
                        }
                    };
                    yield return FrameExtensions.CreateIfValid(NoteFrame);
                }
            }
            // Under the same note flag, Remarks gets its own note, keyed by the
            // InformationSingular suffix, besides being the matter's Description.
            if (FlagOptions.IsEnabled(Include_MatterNote))
            {
                Frame<NotePacket> NoteFrame = new()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(StatementId, DisplayNames.InformationSingular),
                        Description = TextMember.FromText(Matter.Remarks),
                        Parent = PolymorphicIds.From(StatementId, ParentModule),
                    }
                };
                yield return FrameExtensions.CreateIfValid(NoteFrame);
            }
        }
    }

    /// <summary>
    /// Grouping is done by the cache; the groups are passed on as they are, in the cache's order.
    /// </summary>
    protected override IAsyncEnumerable<IGrouping<(string ClientCode, string MatterCode), Matter>> GetItemsAsync(CancellationToken Token)
        => Cache.ByIds.ToAsyncEnumerable();
}
