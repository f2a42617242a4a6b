// ReSharper disable CheckNamespace

namespace UniversalMigrator.Extract.Elite.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

/// <summary>
/// Turns each legacy user from the injected cache into up to two packets: the user itself and its
/// office participation. Each packet is produced only when its own include option is enabled.
/// GetItemsAsync hands the cache over as the item source, and ConvertItemAsync yields the packets
/// for one user. Both packets share one user id, so the participation points at the same user the
/// first packet writes.
/// </summary>
internal class UserAgent : Agent<Legacy.User, Include_Any>
{
    #region Configuration

    public required Include_User Include_User { protected get; init; }

    public required Include_OfficeParticipatingUser Include_OfficeParticipatingUser { protected get; init; }

    #endregion

    #region Dependencies

    public required UserCache Cache { protected get; init; }

    #endregion

    protected override async System.Collections.Generic.IAsyncEnumerable<object> ConvertItemAsync(Legacy.User Input, QueryExtractorInputContext InputContext)
    {
        // Computed once, before either packet, so that when the legacy id is null the id supplied
        // by ObjectId.Create is the one both packets use.
        var userId = Input.Id ?? ObjectId.Create();

        if (FlagOptions.IsEnabled(Include_User))
        {
            yield return new Frame<UserPacket>(x =>
            {
                x.Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive;
                x.Id = userId;
                x.ReferenceCode = Input.Initials;
                x.FirstName = Input.FirstName;
                x.LastName = Input.LastName;
                x.Email = Input.Email;
                x.Title = Input.Title;

                // A missing timestamp stays null instead of becoming a default date.
                x.Created.At = Input.Created_At == null ? null : new(Input.Created_At.Value);
                x.Created.By = PolymorphicIds.FromUser(Input.Created_By);

                x.Updated.At = Input.Updated_At == null ? null : new(Input.Updated_At.Value);
                x.Updated.By = PolymorphicIds.FromUser(Input.Updated_By);
            }).Create();
        }

        if (FlagOptions.IsEnabled(Include_OfficeParticipatingUser))
        {
            // The same participant type feeds both the aggregate id and the Participant reference
            // below, so the two stay in step.
            var participantType = MigrationDbContextTables.UserPacket;

            yield return new Frame<OfficeParticipatingEntityPacket>(x =>
            {
                x.Id = Frame.AggregateId(participantType, userId);
                x.Office.Id = GetOfficeId(Input.OfficeId);

                x.Participant = new(participantType, userId);
            }).CreateIfValid();
        }
    }

    protected override System.Collections.Generic.IAsyncEnumerable<Legacy.User> GetItemsAsync(System.Threading.CancellationToken Token)
    {
        return Cache;
    }
}
