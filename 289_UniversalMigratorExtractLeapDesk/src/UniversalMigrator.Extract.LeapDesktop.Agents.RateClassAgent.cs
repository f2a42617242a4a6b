/*
 * Turns each rate class record from RateClassApiCache into migration packets. GetItemsAsync
 * supplies the records and ConvertItemAsync yields frames for each one. It yields a rate class
 * packet when that include is enabled. When the participating-user include is enabled, it also
 * yields one packet per staff member with the hourly rate that GetRate resolves from the
 * StaffCache. Both includes are checked per record, so either kind of packet can be produced
 * without the other.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class RateClassAgent : Agent<RateClassJson, Include_Any>
{
    public required Include_RateClass Include_RateClass { protected get; init; }
    public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }

    public required RateClassApiCache Cache { protected get; init; }
    public required StaffCache Staff { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClassJson Input, QueryExtractorInputContext InputContext)
    {
        var RateClassId = GetRateClassId(Input.Id);

        // A Deleted value of zero means active; any other value archives every packet yielded for
        // this record, not just the rate class packet.
        var Status = Input.Deleted == 0 ? PacketStatus.Active : PacketStatus.Archived;

        if (Include_RateClass.IsEnabled())
        {
            yield return new Frame<RateClassPacket>()
            {
                Original =
                {
                    Status = Status,
                    Id = RateClassId,
                    Subject = Input.Name ?? "",
                },
                Source =
                {
                    Content = Serialize(Input),
                },
            }.Create();
        }

        if (Include_RateClassParticipatingUser.IsEnabled())
        {
            var UniqueUserId = new List<string>();

            // A record tied to one staff GUID gets only that user as a participant; otherwise
            // every staff member with a non-blank StaffId participates.
            if (Input.StaffGUID.IsNotBlank())
                UniqueUserId.Add(Input.StaffGUID);
            else
                UniqueUserId.AddRange(Staff.Values.Select(x => x.StaffId).WhereIsNotBlank());

            // Duplicate staff ids are removed so that AggregateId(RateClassId, user) below yields
            // at most one packet per user for this rate class.
            UniqueUserId = UniqueUserId.Distinct().ToList();

            foreach (var ParticipatingUserId in UniqueUserId)
            {
                // A user whose rate resolves to null gets no participating packet at all, so a
                // record with no default rate and no usable staff rate yields none.
                if (GetRate(Input.RateID, ParticipatingUserId, Staff, Input.Rate) is { } HourlyRate)
                    yield return new Frame<RateClassParticipatingEntityPacket>()
                    {
                        Original =
                        {
                            Status = Status,
                            Id = Frame.AggregateId(RateClassId, ParticipatingUserId),
                            HourlyRate = HourlyRate,
                            RateClass =
                            {
                                Id = RateClassId,
                            },
                            Participant =
                            {
                                Type = MigrationDbContextTables.UserPacket,
                                Id = GetStaffId(ParticipatingUserId),
                            }
                        },
                    }.Create();
            }
        }
    }

    /// <summary>
    /// RateId 1 to 6 selects the matching RateN field of the staff record. Any other RateId, an
    /// unknown staff id, or a field that gives no decimal falls back to DefaultRate. For example,
    /// with RateId 3, Rate3 giving no value and DefaultRate 150, the result is 150.
    /// </summary>
    protected static decimal? GetRate(Int64 RateId, string StaffId, StaffCache Staff, decimal? DefaultRate)
    {
        decimal? Rate = DefaultRate;

        if (RateId > 0)
        {
            if (Staff.ById.TryGetValue(StaffId, out var Staff1))
            {
                Rate = RateId switch
                {
                    1 => Staff1.Rate1.Parse().AsDecimal().TryGetValue() ?? DefaultRate,
                    2 => Staff1.Rate2.Parse().AsDecimal().TryGetValue() ?? DefaultRate,
                    3 => Staff1.Rate3.Parse().AsDecimal().TryGetValue() ?? DefaultRate,
                    4 => Staff1.Rate4.Parse().AsDecimal().TryGetValue() ?? DefaultRate,
                    5 => Staff1.Rate5.Parse().AsDecimal().TryGetValue() ?? DefaultRate,
                    6 => Staff1.Rate6.Parse().AsDecimal().TryGetValue() ?? DefaultRate,
                    _ => DefaultRate,
                };
            }
        }

        return Rate;
    }

    /// <summary>
    /// The cache is itself the async sequence of records, so it is returned as is.
    /// </summary>
    protected override IAsyncEnumerable<RateClassJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
