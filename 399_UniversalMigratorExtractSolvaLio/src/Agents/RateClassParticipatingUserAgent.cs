/*
 * Converts each legacy RateClassUser row into a single rate-class participation packet. The packet
 * links the row's rate class to a participant, which is the row's user, and carries over the
 * hourly rate and the creation time. Nothing is yielded when the include switch is disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SolvaLio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SolvaLio.Agents;

class RateClassParticipatingUserAgent
    : Agent<RateClassUser, Include_Any> {
    public required
        Include_RateClassParticipatingUser
        Include_RateClassParticipatingUser {
        protected get;
        init;
    }

    public required UserCache Users { protected get; init; }

    protected override async IAsyncEnumerable<object>
        ConvertItemAsync(RateClassUser Input,
            QueryExtractorInputContext InputContext) {
        if (Include_RateClassParticipatingUser.IsEnabled()) {
            var Output = new Frame<
                RateClassParticipatingEntityPacket>();

            // creation
            Output.Original.Id = Input.Id;

            Output.Original.HourlyRate = Input.HourlyRate;
            Output.Original.RateClass.Id = Input.RateClassId;
            // The participant is tagged with the user packet table, so Participant.Id holds the
            // legacy UserId.
            Output.Original.Participant.Type =
                MigrationDbContextTables.UserPacket;
            Output.Original.Participant.Id = Input.UserId;
            // modification metadata
            Output.Original.Created.At = Input.Created_At;

            // Create is called without a validity check, so at most one packet comes out per input
            // row.
            yield return Output.Create();
        }
    }
}
