/*
 * Turns each legacy user record into migration packets: a user packet with contact fields and
 * audit stamps, and a link that places the user in an office. Each packet is produced only when
 * its own include switch is enabled, and the office link relies on an office cache keyed by
 * subject.
 */
using UniversalMigrator.Extract.EltaRa.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Exceptions;
using UniversalMigrator.Storage;

using static UniversalMigrator.Agents.QueryExtractorInputContext;
using static UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Extract.EltaRa.Agents;

internal class UserAgent : Agent<User, Include_Any>
{
    public required Include_User Include_User { protected get; init; }
    public required Include_OfficeParticipatingUser Include_OfficeParticipatingUser { protected get; init; }
    /// <summary>
    /// Supplies the office lookup used to resolve the user's OfficeSubject into an office id for
    /// the link packet.
    /// </summary>
    public required OfficeCache_BySubject Cache { protected get; init; }

    /// <summary>
    /// Yields zero, one or two packets per user, always the user packet before the office link.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input,
        QueryExtractorInputContext InputContext)
    {
        // The same id string serves as the user packet id and the link's participant id, so both
        // packets refer to one user.
        var id = $"{Input.Id}";
        var userPacketName = MigrationDbContextTables.UserPacket;

        // Inactive users are still emitted, marked Unimplemented rather than skipped.
        if (Include_User.IsEnabled())
            yield return new Frame<UserPacket>
                {
                    Original =
                    {
                        Status = Input.IsActive ? PacketStatus.Implemented : PacketStatus.Unimplemented,

                        Id = id,
                        FirstName = Input.FirstName,
                        LastName = Input.LastName,
                        Email = Input.Email,
                        Fax = Input.Phone2,
                        Phone = Input.Phone1,

                        Created =
                        {
                            At = Input.Created_At?.ToDateTime(),
                            By = PolymorphicIds.FromUser($"{Input.Created_By}")
                        },
                        Updated =
                        {
                            At = Input.Updated_At?.ToDateTime(),
                            By = PolymorphicIds.FromUser($"{Input.Updated_By}")
                        }
                    }
                }.Create();

        // The link id is built by aggregating the user packet table name with the user id.
        if (Include_OfficeParticipatingUser.IsEnabled())
            yield return new Frame<OfficeParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(userPacketName, id),

                        Office = { Id = GetOfficeId(Cache, Input.OfficeSubject) },
                        Participant = { Type = userPacketName, Id = id }
                    }
                }.CreateIfValid();
    }
}
