/*
 * Converts each legacy matter participating user row into at most one
 * MatterParticipatingEntityPacket frame, linking a matter to a user participant, only when the
 * Include_MatterParticipatingUser switch is enabled.
 */
using UniversalMigrator.Extract.MireLia.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MireLia.Agents;

internal class MatterParticipatingUserAgent : Agent<MatterParticipatingUser, Include_Any>
{
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required UserCache_ByReferenceCode UserCache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingUser Input, QueryExtractorInputContext InputContext)
	{
        // The record id is built from both members of the composite Id tuple through
        // Frame.AggregateId.
        string? matterParticipatingUser_Id = Frame.AggregateId(Input.Id.Item1, Input.Id.Item2);
		// String interpolation turns a null Matter_Id into an empty string rather than null.
		string? matter_Id = $"{Input.Matter_Id}";

        if (Include_MatterParticipatingUser.IsEnabled())
        {
			// The participant is looked up from the row's Staff_Id in the injected user cache, and
			// the packet tags it as a user packet.
			string? participant_Id = GetUserId_ByReferenceCode(Input.Staff_Id, UserCache);

            yield return new Frame<MatterParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = matterParticipatingUser_Id,
                    Matter = { Id = matter_Id },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = participant_Id
                    }
                }
            }.Create();
        }
	}
}
