/*
 * Registers every cached user as a participant in the shared default rate class, one packet per
 * user, when the participating-user include is enabled. The cache is passed through unfiltered as
 * the item source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Harvest.Agents;
using UniversalMigrator.Connectivity.Harvest;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Harvest.Agents
{
    class DefaultRateClassAgent
        : Agent<UserJson, Include_Any>
    {
        public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser
        {
            protected get;
            init;
        }

        public required JsonCache<UserJson> Cache
        {
            protected get;
            init;
        }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            UserJson Input,
            QueryExtractorInputContext InputContext)
        {
            // Each packet id combines the default class id with the user id, so the id differs for
            // each user. This is the same Frame.AggregateId scheme that CustomRateClassAgent uses
            // for project classes.
            var id = RateClassPackets.DefaultId();
            var participantId = $"{Input.Id}";
            var aggregateId = Frame.AggregateId(id, participantId);

            if (Include_RateClassParticipatingUser.IsEnabled())
            {
                // No HourlyRate is set here, unlike the participants of project rate classes.
                yield return new Frame<RateClassParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = aggregateId,
                        RateClass = { Id = id },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = participantId,
                        },
                    }
                }.Create();
            }
        }

        protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
