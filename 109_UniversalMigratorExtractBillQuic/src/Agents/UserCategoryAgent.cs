/*
 * Converts one legacy user category into a single category packet when Include_UserCategory is
 * enabled, and yields nothing otherwise.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BillQuick.Agents;

internal class UserCategoryAgent : Agent<UserCategory, Include_Any>
{
	public required Include_UserCategory Include_UserCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(UserCategory Input, QueryExtractorInputContext InputContext)
	{
		var UserCategoryId = GetUserCategoryId(Input.Id);

		if (FlagOptions.IsEnabled(Include_UserCategory))
		{
			// IsInactive true maps to Inactive and false to Active; the packet also carries the
			// category's Subject text unchanged.
			var status = Input.IsInactive ? PacketStatus.Inactive : PacketStatus.Active;

			yield return new Frame<UserCategoryPacket>
			{
				Original =
				{
					Status = status,
					Id = UserCategoryId,
					Subject = Input.Subject,
				}
			}.WithMeta(Input, TargetTimeZone).Create();
		}
	}
}
