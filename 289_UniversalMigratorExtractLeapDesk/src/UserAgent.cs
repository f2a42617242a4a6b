/*
 * Turns each staff record from the staff cache into migration packets: first user packets, one for
 * each non-blank staff or user id, then rate-class participation packets, one per numbered rate
 * slot. Each half runs only when its include switch is enabled, and every rate packet names the
 * staff id as its user participant.
 */
namespace UniversalMigrator.Extract.LeapDesktop.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap;
using UniversalMigrator.Storage;
using Soap = Connectivity.LeapDesktop.Soap;

internal class UserAgent : Agent<Soap.Data.FirmUserList.Staff, Include_User>
{
    public required Include_User Include_User { protected get; init; }
    public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }

    public required Lookups.StaffCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Soap.Data.FirmUserList.Staff Input, QueryExtractorInputContext InputContext)
    {
        // Null source ids become empty strings before conversion, so a missing id ends up blank
        // rather than null.
        string Id = GetStaffId(Input.StaffId ?? string.Empty),
               UserId = GetUserId(Input.UserId ?? string.Empty);

        if (Include_User.IsEnabled(false))
        {
            // Blank ids are dropped, so a record with only one id gives one user packet, and a
            // record with both gives two packets with identical details.
            var Ids = new[] { Id, UserId }.WhereIsNotBlank().ToList();
            foreach (var Item in Ids)
            {
                // Active staff become Provisional and inactive staff Deleted, and the whole input
                // record is serialized as the packet's source content.
                var User = new Storage.Frame<Storage.UserPacket>
                {
                    Original =
                    {
                        Status = Input.IsActive() ? Storage.PacketStatus.Provisional : Storage.PacketStatus.Deleted,
                        Id = Item,
                        ReferenceCode = Input.Initials ?? string.Empty,
                        Prefix = Input.Title ?? string.Empty,
                        FirstName = Input.FirstName ?? string.Empty,
                        MiddleName = Input.MiddleName ?? string.Empty,
                        LastName = Input.LastName ?? string.Empty,
                        Email = Input.Email ?? string.Empty,
                        Fax = Input.Fax ?? string.Empty,
                        Phone = Input.Phone ?? string.Empty,
                        Title = Input.Qualification ?? string.Empty
                    },
                    Source =
                    {
                        Content = Serialize(Input)
                    }
                }.Create();
                yield return User;
            }
        }

        if (Include_RateClassParticipatingUser.IsEnabled(false))
        {
            // The six fixed rate slots are paired with their index, which picks the rate class
            // subject.
            var Rates = new[]
            {
                (1, Input.Rate1),
                (2, Input.Rate2),
                (3, Input.Rate3),
                (4, Input.Rate4),
                (5, Input.Rate5),
                (6, Input.Rate6)
            };
            foreach (var (Index, Rate) in Rates)
            {
                // The id joins the rate class subject with the staff id, so each staff and slot
                // pair gets its own id, and a rate that won't parse becomes 0.
                var Packet = new Storage.Frame<Storage.RateClassParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Storage.Frame.AggregateId(Storage.RateClassPackets.IndexSubject(Index), Id),
                        HourlyRate = Rate.Parse().AsDecimal().TryGetValue(default(decimal?)).GetValueOrDefault(),
                        RateClass = { Id = Storage.RateClassPackets.IndexSubject(Index) },
                        Participant = { Type = Storage.MigrationDbContextTables.UserPacket, Id = Id }
                    }
                }.CreateIfValid();
                yield return Packet;
            }
        }
    }

    /// <summary>
    /// Items are enumerated straight from the injected staff cache.
    /// </summary>
    protected override IAsyncEnumerable<Soap.Data.FirmUserList.Staff> GetItemsAsync(CancellationToken Token) => Cache;
}
