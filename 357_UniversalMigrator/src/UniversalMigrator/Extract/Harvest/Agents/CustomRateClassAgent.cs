/*
 * Turns cached project participation records into rate-class packets, treating each project as a
 * matter. GetItemsAsync keeps the records with a positive hourly rate, groups them by project id
 * and passes each group to ConvertItemAsync. A project whose remaining records all use default
 * rates is only linked to the shared default rate class. Any other project gets its own rate class
 * keyed by the project id, a link from that class to the matter, and one participant entry per
 * record carrying its hourly rate. Each kind of output is gated by its own Include switch.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Harvest.Agents;
using UniversalMigrator.Connectivity.Harvest;
using UniversalMigrator.Storage;
using System.Linq;

namespace UniversalMigrator.Extract.Harvest.Agents
{
    class CustomRateClassAgent
        : Agent<IGrouping<long, ProjectParticipatingUserJson>, Include_Any>
    {
        public required Include_RateClass Include_RateClass
        {
            protected get;
            init;
        }

        public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser
        {
            protected get;
            init;
        }

        public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter
        {
            protected get;
            init;
        }

        public required JsonCache<ProjectParticipatingUserJson> Cache
        {
            protected get;
            init;
        }

        /// <summary>
        /// Returns true when every record uses default rates; an empty sequence also counts as all
        /// default.
        /// </summary>
        protected bool IsAllDefault(IEnumerable<ProjectParticipatingUserJson> Input)
        {
            return Input.All(x => x.Use_Default_Rates);
        }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            IGrouping<long, ProjectParticipatingUserJson> Input,
            QueryExtractorInputContext InputContext)
        {
            var entityId = $"{Input.Key}";

            // Only records that passed the positive-rate filter are checked, so a project counts
            // as default when each of its rated participants uses default rates.
            if (IsAllDefault(Input))
            {
                if (Include_RateClassAssignedToMatter.IsEnabled())
                {
                    yield return new Frame<RateClassAssignedToEntityPacket>()
                    {
                        Original =
                        {
                            Id = entityId,
                            RateClass = { Id = RateClassPackets.DefaultId() },
                            AssignedTo = PolymorphicIds.From(entityId, MigrationDbContextTables.MatterPacket),
                        }
                    }.Create();
                }

                // Stops here, so a default-rate project gets no rate class or participant packets
                // of its own.
                yield break;
            }

            // The custom rate class reuses the project id, so project 42 yields rate class "42"
            // assigned to matter "42".
            var id = entityId;

            if (Include_RateClass.IsEnabled())
            {
                yield return new Frame<RateClassPacket>()
                {
                    Original =
                    {
                        Id = id,
                        Subject = RateClassPackets.MatterSubject(),
                    }
                }.Create();
            }

            if (Include_RateClassAssignedToMatter.IsEnabled())
            {
                yield return new Frame<RateClassAssignedToEntityPacket>()
                {
                    Original =
                    {
                        Id = id,
                        RateClass = { Id = id },
                        AssignedTo = PolymorphicIds.From(entityId, MigrationDbContextTables.MatterPacket),
                    }
                }.Create();
            }

            if (Include_RateClassParticipatingUser.IsEnabled())
            {
                foreach (var item in Input)
                {
                    // A record without a user gives an empty participant id.
                    var participantId = $"{item.User?.Id}";
                    // GetItemsAsync already dropped records whose rate is null or not positive, so
                    // grouped input never reaches the zero fallback.
                    var participationRate = item.Hourly_Rate ?? 0M;

                    yield return new Frame<RateClassParticipatingEntityPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(id, participantId),
                            HourlyRate = participationRate,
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
        }

        protected override IAsyncEnumerable<IGrouping<long, ProjectParticipatingUserJson>> GetItemsAsync(CancellationToken Token)
        {
            // Filtering happens before grouping, and a null Hourly_Rate is dropped because the
            // lifted comparison with 0 is false. Records without a project fall under key 0, which
            // the second Where removes.
            return Cache
                .SafeValues
                .Where(x => x.Hourly_Rate > 0M)
                .GroupBy(x => x.Project?.Id ?? 0L)
                .Where(x => x.Key > 0L)
                .ToAsyncEnumerable();
        }
    }
}
