using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Juris.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Juris.Agents;

/// <summary>
/// Each user's rate in a rate class becomes the user's part in it, at that hourly rate; the pair of
/// class and user is the id.
/// </summary>
internal class RateClassParticipatingUserAgent : Agent<RateClassUser, Include_RateClassParticipatingUser>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClassUser Input, QueryExtractorInputContext InputContext)
	{
		yield return new Frame<RateClassParticipatingEntityPacket>
		{
			Original =
			{
				Id = Frame.AggregateId(Input.RateClassId, Input.UserId),
				RateClass = { Id = Input.RateClassId },
				Participant =
				{
					Type = MigrationDbContextTables.UserPacket,
					Id = Input.UserId,
				},
				HourlyRate = Input.HourlyRate,
			},
		}.CreateIfValid();
	}
}
