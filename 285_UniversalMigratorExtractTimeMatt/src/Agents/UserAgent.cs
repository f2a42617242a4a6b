/*
 * Converts every staff user in StaffUsers into one user packet frame. Active users stay active and
 * the others are archived, initials become the reference code, and the created and updated local
 * times are shifted to the target time zone.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

internal class UserAgent : Agent<StaffUser, Include_User>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(StaffUser Input, QueryExtractorInputContext InputContext)
	{
		yield return new Frame<UserPacket>
		{
			Original =
			{
				Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived,
				Id = Input.Id,
				ReferenceCode = StringExtensions.Coalesce(Input.Initials),
				FirstName = Input.FirstName,
				MiddleName = Input.MiddleName,
				LastName = Input.LastName,
				UserName = Input.UserName,
				Email = Input.Email,
				Phone = Input.Phone,
				Created = { At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value) },
				Updated = { At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value) },
			},
		}.Create();
	}

	/// <summary>
	/// Every value in StaffUsers is streamed, with no filtering.
	/// </summary>
	protected override IAsyncEnumerable<StaffUser> GetItemsAsync(CancellationToken Token) => StaffUsers.Values.ToAsyncEnumerable();
}
