/*
 * Turns one legacy communication row into a stream of frames: the email itself, a link to its
 * matter, the staff user as a participant, and one participant frame per listed email address.
 * Each kind is gated by its own include flag, checked independently, so any subset of them may be
 * emitted. Every frame carries the communication id derived from the row id, which ties the link
 * and participant frames back to the email frame.
 */
namespace UniversalMigrator.Extract.JalmeVan.Agents;

using Legacy = Legacy;
using Agents = UniversalMigrator.Agents;

internal class CommunicationAgent : Agent<Legacy.Communication, Agents.Include_Any>
{
    /// <summary>
    /// Each of these four required init-only flags controls one frame kind below. The getters are
    /// protected, so the flags are supplied at construction and read only inside the agent
    /// hierarchy.
    /// </summary>
    public required Agents.Include_Communication Include_Communication { protected get; init; }
    public required Agents.Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
    public required Agents.Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
    public required Agents.Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Communication Input, Agents.QueryExtractorInputContext InputContext)
    {
        // Computed once and reused as the packet id of the first three frames, and as one part of
        // each email participant's aggregate id.
        var CommunicationId = Agent<Legacy.Communication, Agents.Include_Any>.GetCommunicationId(Input.Id);

        // Only the Email kind is produced, so every legacy communication row is treated as an
        // email.
        if(Agents.FlagOptions.IsEnabled(this.Include_Communication)) {
            yield return new Storage.Frame<Storage.CommunicationPacket>()
            {
                Original =
                {
                    Id = CommunicationId,
                    Kind = Storage.CommunicationPacketKind.Email,
                    Subject = Input.Subject,
                    Body = Storage.TextMember.FromText(Input.BodyText),

                    Date =
                    {
                        // All JALMEVAN timestamps are DATE columns, assumed to sit in the staff's local TZ.
                        From = Input.Date_From.WithTimeZone(this.TargetTimeZone.Value),
                    }
                },

                Source =
                {
                    Content = this.SerializeToString(Input.Raw_Content),
                },
            }.CreateIfValid();
        }

        if(Agents.FlagOptions.IsEnabled(this.Include_CommunicationRelatedMatter)) {
            // Derived inside the flag block, so the matter id is computed only when matter links
            // are wanted.
            var MatterId = Agent<Legacy.Communication, Agents.Include_Any>.GetMatterId(Input.Matter_Id);

            // The link reuses the communication id as its own id, giving at most one matter link
            // per communication. RelatedTo pairs the matter id with the matter table name to form
            // a polymorphic reference.
            yield return new Storage.Frame<Storage.CommunicationRelatedEntityPacket>()
            {
                Original =
                {
                    Id = CommunicationId,
                    Communication = { Id = CommunicationId },
                    RelatedTo = Storage.PolymorphicIds.From(MatterId, Storage.MigrationDbContextTables.MatterPacket),
                },
            }.CreateIfValid();
        }

        // The staff side (fan-in from User): the staff person is always emitted as a participant.
        if(Agents.FlagOptions.IsEnabled(this.Include_CommunicationParticipatingUser)) {
            // The participant is typed as a user row whose id comes from the staff id. It is
            // emitted whether or not any email addresses are present.
            yield return new Storage.Frame<Storage.CommunicationParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = CommunicationId,
                    Communication = { Id = CommunicationId },
                    Participant =
                    {
                        Type = Storage.MigrationDbContextTables.UserPacket,
                        Id = Agent<Legacy.Communication, Agents.Include_Any>.GetUserId(Input.Staff_Id),
                    },
                },
            }.CreateIfValid();
        }

        // External counterparties, emitted from each per-role array.
        if(Agents.FlagOptions.IsEnabled(this.Include_CommunicationParticipatingEmailAddress)) {
            // Three arrays are walked, each paired with a side tag and a role. The first two both
            // map to To but keep distinct side tags.
            foreach((var Side, var Role, var EmailAddresses) in new[] {
                (a.cf.bfu(), Storage.CommunicationParticipatingPacketRole.To, Input.EmailAddresses),
                (a.cf.bfv(), Storage.CommunicationParticipatingPacketRole.To, Input.EmailAddresses_Recipient),
                (a.cf.bfw(), Storage.CommunicationParticipatingPacketRole.CC, Input.EmailAddresses_CC),
            }) {
                // An empty array contributes no frames. A duplicate address within one array
                // yields the same aggregate id twice.
                foreach(var EmailAddress in EmailAddresses) {
                    // The id combines the communication id, side tag and address. For example, one
                    // address listed in both the plain and the recipient arrays gives two ids that
                    // differ only in the side component.
                    var CommunicationParticipatingId = Storage.Frame.AggregateId([CommunicationId, Side, EmailAddress]);

                    // Unlike the other frames in this agent, this one is finished with Create
                    // rather than CreateIfValid.
                    yield return new Storage.Frame<Storage.CommunicationParticipatingEmailAddressPacket>()
                    {
                        Original =
                        {
                            Id = CommunicationParticipatingId,
                            Role = Role,
                            Communication = { Id = CommunicationId },
                            Participant =
                            {
                                Email = EmailAddress
                            },
                        },
                    }.Create();
                }
            }
        }
    }
}
