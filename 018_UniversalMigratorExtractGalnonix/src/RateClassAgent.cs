/*
 * Turns each cached rate class into packet frames: one for the rate class itself and one per rate,
 * linking a user to that class. Each kind is switched on separately. GetItemsAsync hands the cache
 * to the base agent as the item source. ConvertItemAsync then streams frames lazily, so each frame
 * is built only as the consumer advances.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Galnonix.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galnonix.Agents
{
    /// <summary>Agent component to process rate classes.</summary>
    internal class RateClassAgent : Agent<RateClassJson, Include_Any>
    {
        /// <summary>Gets how to process rate classes.</summary>
        public required Include_RateClass Include_RateClass { protected get; init; }

        /// <summary>Gets how to process participants.</summary>
        public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }

        /// <summary>Gets or sets the cache.</summary>
        public required RateClassApiQuery Cache { protected get; init; }

        /// <inheritdoc/>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClassJson Input, QueryExtractorInputContext InputContext)
        {
            // A missing Id, Name or Description throws InvalidDataException before anything is
            // yielded, so a bad rate class produces no frames at all.
            if (Include_RateClass.IsEnabled())
            {
                Frame<RateClassPacket> Output = new();
                Output.Original.Id = Input.Id ?? throw new InvalidDataException();
                Output.Original.Subject = Input.Name ?? throw new InvalidDataException();
                Output.Original.Description = Input.Description ?? throw new InvalidDataException();

                Output.Source.Content = Serialize(Input);
                yield return Output.Create();
            }

            // This check is independent of the one above, so participant frames are still emitted
            // when rate class frames are disabled.
            if (Include_RateClassParticipatingUser.IsEnabled())
            {
                foreach (var rate in Input.Rates.EmptyIfNull())
                {
                    Frame<RateClassParticipatingEntityPacket> Frame = new();
                    // A null rate id throws only after frames for earlier rates of the same class
                    // have been yielded, so output for a class can be partial.
                    Frame.Original.Id = rate.Id ?? throw new InvalidDataException();
                    Frame.Original.HourlyRate = rate.Rate;
                    Frame.Original.RateClass.Id = Input.Id ?? throw new InvalidDataException();
                    // The participant is typed as a user packet, so its id is the user id mapped
                    // through GetUserId.
                    Frame.Original.Participant.Type = MigrationDbContextTables.UserPacket;
                    Frame.Original.Participant.Id = GetUserId(rate.UserId ?? throw new InvalidDataException());

                    // Every participant frame stores the whole serialized rate class as its
                    // source, not just its own rate.
                    Frame.Source.Content = Serialize(Input);
                    yield return Frame.Create();
                }
            }
        }

        /// <inheritdoc/>
        protected override IAsyncEnumerable<RateClassJson> GetItemsAsync(CancellationToken Token = default)
        {
            return Cache;
        }
    }
}
