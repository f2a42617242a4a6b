/*
 * Converts each LeanLaw user record from the query cache into up to two packets, each gated by its
 * own include flag. One is a user packet with the person's fields and serialized source. The other
 * is a rate-class participation packet that ties the user to the default rate class at their
 * standard hourly rate. The flags are checked independently, so one record can yield no packet,
 * either packet or both.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LeanLaw;
using UniversalMigrator.Connectivity.LeanLaw;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeanLaw.Agents;

internal class UserAgent : Agent<UserJson, Include_Any>
{
    public required Include_User Include_User { protected get; init; }

    public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }

    public required UserApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext)
    {
        string id = Input.Id ?? "";
        // The participant type on the rate-class packet names the user packet table, so the
        // participation points back at a user.
        string type = MigrationDbContextTables.UserPacket;

        if (FlagOptions.IsEnabled(Include_User, false))
        {
            Frame<UserPacket> packet = new()
            {
                Original =
                {
                    Status = Input.Disabled ? PacketStatus.Deleted : PacketStatus.Active,
                    Id = id,
                    ReferenceCode = Input.Initials ?? "",

                    FirstName = Input.First ?? "",
                    LastName = Input.Last ?? "",
                    UserName = Input.Email ?? "",
                    Email = Input.Email ?? ""
                },

                Source =
                {
                    Content = Serialize(Input)
                }
            };

            yield return packet.Create();
        }

        if (FlagOptions.IsEnabled(Include_RateClassParticipatingUser, false))
        {
            string rateClassId = RateClassPackets.DefaultId();

            Frame<RateClassParticipatingEntityPacket> packet2 = new()
            {
                Original =
                {
                    Id = Frame.AggregateId(rateClassId, id),

                    HourlyRate = Input.Rates?.Standard ?? 0,

                    RateClass =
                    {
                        Id = rateClassId
                    },

                    Participant =
                    {
                        Type = type,
                        Id = id
                    }
                }
            };

            yield return packet2.Create();
        }
    }

    protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token) => Cache;
}
