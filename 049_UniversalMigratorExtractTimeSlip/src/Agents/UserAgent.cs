/*
 * Builds one user packet for each user read from the user cache. The name and classification come
 * from the name cache, looked up by the user's id, and a user whose classification is not Open
 * becomes a deleted packet.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeSlips.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSlips.Agents;

internal class UserAgent : Agent<User, Include_Any>
{
    public required Include_User Include_User { protected get; init; }

    public required NameCache Names { protected get; init; }

    public required UserCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
    {
        var Id = $"{Input.Id}";

        if (Include_User.IsEnabled())
        {
            var Name = Names.ById.TryGetValue(Input.Id);

            // Status is true only when the converted classification equals Open; when conversion
            // gives no value, the enum's default is compared instead.
            var Status = ClassificationConverter.From(Name?.Classification).GetValueOrDefault() == ClassificationStatus.Open;

            UserPacket.ParseName(Name.User_FullName(), out var FirstName, out var MiddleName, out var LastName);

            yield return new Frame<UserPacket>()
            {
                Original =
                {
                    Status = Status ? PacketStatus.Real : PacketStatus.Deleted,
                    Id = Id,
                    ReferenceCode = Input.Initials,

                    FirstName = FirstName,
                    MiddleName = MiddleName,
                    LastName = LastName,

                    Email = Input.EmailAddresses.Coalesce(),
                },
            }.Create();
        }
    }

    protected override IAsyncEnumerable<User> GetItemsAsync(CancellationToken Token)
    {
        // Users come from the user cache rather than a query, so the cache's contents decide which
        // users get converted.
        return Cache;
    }
}
