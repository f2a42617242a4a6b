/*
 * Adds each cached staff user to the default rate class as a participant, with the hourly rate
 * taken from the matching staff record's default rate. A user yields nothing when the
 * participating-user include is disabled or no staff record matches its StaffId.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

internal class RateClassAgent_Default : Agent<StaffUser, Include_Any>
{
	public required Include_RateClass Include_RateClass { protected get; init; }
	public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }
	public required StaffUserCache Cache { protected get; init; }
	public required StaffCache Staff { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(StaffUser Input, QueryExtractorInputContext InputContext)
	{
		var id = Input.Id;
		var defaultRateClassId = RateClassPackets.DefaultId();
		if (Include_RateClassParticipatingUser.IsEnabled() &&
			Staff.ById.TryGetValue(Input.StaffId, out var staff))
		{
			// The Id joins the default rate class Id with the user Id, giving each user one entry
			// in that class, typed as a user packet.
			yield return new Frame<RateClassParticipatingEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(defaultRateClassId, id),
					HourlyRate = staff.Rate_Default,
					RateClass = { Id = defaultRateClassId },
					Participant = { Type = MigrationDbContextTables.UserPacket, Id = id }
				}
			}.Create();
		}
	}

	protected override IAsyncEnumerable<StaffUser> GetItemsAsync(CancellationToken Token) => Cache;
}
