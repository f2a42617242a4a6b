/*
 * For each user read from the user cache, yields one packet linking that user to the default rate
 * class at the user's default rate, but only while the rate-class participating-user option is
 * enabled.
 */
namespace UniversalMigrator.Extract.SolvaLio.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SolvaLio.Legacy;
using UniversalMigrator.Extract.SolvaLio.Workload;
using UniversalMigrator.Printers.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Json;

using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;

internal class RateClassDefaultRateAgent : Agent<User, Include_Any>
{
    required public Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }
    required public UserCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
    {
        if (Include_RateClassParticipatingUser.IsEnabled())
        {
            // The same default rate class id is used for every user, so all users join one shared
            // class.
            var RateClassId = RateClassPackets.DefaultId();
            yield return new Frame<RateClassParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = Frame.AggregateId(RateClassId, Input.Id),
                    HourlyRate = Input.DefaultRate,
                    RateClass = { Id = RateClassId },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = Input.Id
                    }
                }
            }.Create();
        }
    }

    /// <summary>
    /// Item retrieval is overridden to iterate the injected user cache directly.
    /// </summary>
    protected override IAsyncEnumerable<User> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }

}
