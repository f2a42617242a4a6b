/*
 * Maps one legacy Communication row to an email communication packet and to a packet tying it to
 * the user it was sent from, each behind its own include flag. Both packets use the same derived
 * communication id, so the participation record points at the communication produced from the same
 * row.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dalriro.Agents;

internal class CommunicationAgent : Agent<Communication, Include_Any>
{
    public required Include_Communication Include_Communication { protected get; init; }

    public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync
        (Communication Input,
         QueryExtractorInputContext InputContext)
    {
        var CommunicationId = GetCommunicationId(Input.Id);

        if (FlagOptions.IsEnabled(Include_Communication))
        {
            // Deleted source rows are still emitted, marked Deleted rather than skipped.
            var Status = Input.IsDeleted? PacketStatus.Deleted: PacketStatus.Default;
            // Kind is fixed to Email for every row, and both timestamps are shifted to
            // TargetTimeZone. The whole input row is serialized into Source, and this packet is
            // built with Create rather than CreateIfValid.
            var Communication = new Frame<CommunicationPacket>
            {
                Original =
                {
                    Status = Status,
                    Id = CommunicationId,
                    Kind = CommunicationPacketKind.Email,
                    Subject = Input.Subject,
                    Body =
                    {
                        Text = Input.Body,
                    },
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                    },
                },
                Source =
                {
                    Content = SerializeToString(Input),
                },
            }.Create();
            yield return Communication;
        }

        if (FlagOptions.IsEnabled(Include_CommunicationParticipatingUser))
        {
            // The Id reuses CommunicationId, giving one participation per communication; the
            // participant is the sender from From_User_Id, typed as a user packet.
            var CommunicationParticipating = new Frame<CommunicationParticipatingEntityPacket>
            {
                Original =
                {
                    Id = CommunicationId,
                    Communication =
                    {
                        Id = CommunicationId,
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = GetUserId(Input.From_User_Id),
                    },
                },
            }.CreateIfValid();
            yield return CommunicationParticipating;
        }
    }
}
