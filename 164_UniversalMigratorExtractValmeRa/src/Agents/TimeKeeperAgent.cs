/*
 * Turns each timekeeper from the cache into up to three packets, each gated by its own include
 * flag: a user, a rate class and a rate class membership linking that user to that rate class. All
 * three use the same id, derived from the timekeeper's id, so the membership can point at the
 * other two by that id alone. The two rate packets are produced only when the bill rate is above
 * zero.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

internal class TimeKeeperAgent : Agent<TimeKeeper, Include_Any>
{
    public required Include_User Include_User { protected get; init; }
    public required Include_RateClass Include_RateClass { protected get; init; }
    public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }

    public required TimeKeeperCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeKeeper Input, QueryExtractorInputContext InputContext)
    {
        string TimeKeeperId = GetTimeKeeperId(Input.Id);
        
        if (Include_User.IsEnabled())
        {
            // An inactive timekeeper is archived, and a deleted one is marked garbage whether or
            // not it is active.
            PacketStatus Status = Input.IsActive ? PacketStatus.Live : PacketStatus.Archive;
            if (Input.IsDeleted) Status = PacketStatus.Garbage;

            Frame<UserPacket> Entity = new()
            {
                Status = Status,
                Id = TimeKeeperId,
                ReferenceCode = Input.ReferenceCode,
                FirstName = Input.FirstName,
                LastName = Input.LastName,
                Email = Input.Email,
                Title = $"{Input.TimeKeeperPosition}",

                Created = { At = Input.Created_At.WithTimeZone(await TargetTimeZone) }
            };

            yield return Entity.Create();
        }

        // A bill rate of zero or less yields no rate class. The subject joins names and rate:
        // first Ann, last Lee, rate 150 gives "Ann-Lee-150".
        if (Include_RateClass.IsEnabled() && Input.BillRate > 0)
        {
            Frame<RateClassPacket> Entity = new()
            {
                Id = TimeKeeperId,

                Subject = $"{Input.FirstName}-{Input.LastName}-{Input.BillRate}"
            };

            yield return Entity.Create();
        }

        if (Include_RateClassParticipatingUser.IsEnabled() && Input.BillRate > 0)
        {
            // The rate class and the participant are both referenced by the shared timekeeper id,
            // and the participant is typed as a user packet.
            Frame<RateClassParticipatingEntityPacket> Entity = new()
            {
                Id = TimeKeeperId,
                HourlyRate = Input.BillRate,
                RateClass = { Id = TimeKeeperId },
                Participant =
                {
                    Type =  MigrationDbContextTables.UserPacket,
                    Id =TimeKeeperId
                }
            };

            yield return Entity.Create();
        }
    }

    /// <summary>
    /// Items are read straight from the injected timekeeper cache.
    /// </summary>
    protected override IAsyncEnumerable<TimeKeeper> GetItemsAsync(CancellationToken Token) => Cache;
}
