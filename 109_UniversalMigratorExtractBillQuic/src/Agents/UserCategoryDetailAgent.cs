/*
 * Converts each user category detail into a packet that links a user to a user category. The
 * packet is emitted only when the participating-user include is enabled; otherwise nothing is
 * yielded.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BillQuick.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Agents;

internal class UserCategoryDetailAgent : Agent<UserCategoryDetail, Include_Any>
{
	public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(
		UserCategoryDetail Input,
		QueryExtractorInputContext InputContext)
	{
		// The packet id is derived from the detail's own id.
		string CategoryDetailId = GetUserCategoryDetailId(Input.Id);

		if (Include_UserCategoryParticipatingUser.IsEnabled())
		{
			// Inactive details become packets marked for disabling instead of current ones.
			PacketStatus Status = Input.IsInactive ? PacketStatus.ObsoleteToDisable : PacketStatus.Current;

			yield return
				new Frame<UserCategoryParticipatingEntityPacket> {
					Original = {
						Status = Status,
						Id = CategoryDetailId,
						UserCategory = { Id = GetUserCategoryId(Input.GroupId) },
						Participant = {
							Type = MigrationDbContextTables.UserPacket,
							Id = GetUserId(Input.MemberId) } } }
					.WithMeta(Input, TargetTimeZone)
					.Create();
		}
	}
}
