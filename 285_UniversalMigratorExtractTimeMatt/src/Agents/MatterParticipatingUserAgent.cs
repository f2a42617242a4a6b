/*
 * Emits matter participant packets for the users listed on a matter-level billing configuration,
 * plus an optional note built from its memo. Each of the three user lists becomes a source with
 * its own role and id marker. One include flag gates all three sources, and a second flag gates
 * the note.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

internal class MatterParticipatingUserAgent : Agent<BillingConfig, Include_Any>
{
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required Include_MatterNote Include_MatterNote { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        BillingConfig Input,
        QueryExtractorInputContext InputContext)
    {
        // Packet ids come from the configuration's own id, while the matter that the packets point
        // to is its parent id.
        string? MatterId = Input.Id;
        // Configurations of any other type produce nothing.
        if (Input.Type == BillingConfigType.Matter)
        {
            string? matter = Input.ParentId;

            // The marker strings keep ids from different lists apart, even for users at the same
            // position.
            var Sources = new[]
            {
                (
                    IsEnabled: Include_MatterParticipatingUser.IsEnabled(),
                    Users: Input.OriginatingUsers,
                    Table: MigrationDbContextTables.UserPacket,
                    Role: CustomFieldDefinitionPacketNames.OriginatingAttorney,
                    Index: "@"
                ),
                (
                    IsEnabled: Include_MatterParticipatingUser.IsEnabled(),
                    Users: Input.ResponsibleUsers,
                    Table: MigrationDbContextTables.UserPacket,
                    Role: CustomFieldDefinitionPacketNames.ResponsibleAttorney,
                    Index: "#"
                ),
                (
                    IsEnabled: Include_MatterParticipatingUser.IsEnabled(),
                    Users: Input.OtherUsers,
                    Table: MigrationDbContextTables.UserPacket,
                    Role: "2",
                    Index: "!"
                )
            };

            foreach ((bool IsEnabled, var Users, string? Table, string? Role, string? Index) in Sources)
            {
                if (!IsEnabled)
                    continue;

                // The position is both part of the id and the display order. For example, the user
                // at position 2 in the responsible list gets an id built from the configuration
                // id, the entity name, '#' and '2'.
                foreach ((int I, string? User) in Users.WithIndexes())
                {
                    yield return new Frame<MatterParticipatingEntityPacket>
                    {
                        Original = new MatterParticipatingEntityPacket
                        {
                            Id = Frame.AggregateId(MatterId, MatterParticipatingEntityPacketNames.MatterParticipatingEntity, Index, $"{I}"),
                            DisplayOrder = I,
                            Matter =
                            {
                                Id = matter
                            },
                            Participant =
                            {
                                Type = Table,
                                Id = User,
                                Role = Role
                            }
                        }
                    }.Create();
                }
            }

            // At most one note is built per matter configuration, with its id taken from the
            // configuration id and the note name. It goes through CreateIfValid, whereas
            // participant packets go through Create.
            if (Include_MatterNote.IsEnabled())
                yield return new Frame<NotePacket>
                {
                    Original = new NotePacket
                    {
                        Id = Frame.AggregateId(MatterId, NotePacketNames.Note),
                        Description = TextMember.FromText(Input.Memo),
                        Parent = PolymorphicIds.From(matter, MigrationDbContextTables.MatterPacket)
                    }
                }.CreateIfValid();
        }
    }
}
