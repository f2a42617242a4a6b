/*
 * Turns each RateClassUser row into a rate-class participation packet, with the attorney as a user
 * participant, and yields it only when the matching include is enabled; otherwise the row yields
 * nothing.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

internal class RateClassParticipatingUserAgent : Agent<RateClassUser, Include_Any>
{
    public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClassUser Input, QueryExtractorInputContext InputContext)
    {
        // The id is built from class, attorney, sortable effective date and rate text, so two rows
        // for the same attorney and class that differ only in date or rate get distinct ids.
        var id = Frame.AggregateId(Input.RateClassId, Input.AttorneyId, Input.Effective_From.Format().AsSortable(), $"{Input.HourlyRate}");

        if (Include_RateClassParticipatingUser.IsEnabled())
        {
            Frame<RateClassParticipatingEntityPacket> rateClassUser = new Frame<RateClassParticipatingEntityPacket>
            {
                Original =
                {
                    Id = id,
                    Effective_From = Input.Effective_From,
                    HourlyRate = Input.HourlyRate,
                    RateClass =
                    {
                        Id = Input.RateClassId
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = Input.AttorneyId
                    }
                }
            }.Create();
            yield return rateClassUser;
        }
    }
}
