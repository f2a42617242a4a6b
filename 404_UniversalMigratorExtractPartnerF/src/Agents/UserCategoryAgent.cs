/*
 * Converts each legacy Grade into one UserCategoryPacket carrying its description, emitted only
 * while Include_UserCategory is enabled.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;
using Grade = UniversalMigrator.Extract.PartnerForWindows.Legacy.Grade;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

class UserCategoryAgent : Agent<Grade, Include_Any>
{
	public required Include_UserCategory Include_UserCategory { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Grade Input, QueryExtractorInputContext InputContext)
	{
		// Derived the same way as the category id in UserAgent's participation link, so users and
		// categories meet on this value.
		var UserCategoryId = GetUserCategoryId(Input.Id);

		{
			if (Include_UserCategory.IsEnabled())
			{
				yield return new Frame<UserCategoryPacket>
				{
					Original =
					{
						Id = UserCategoryId,
						Description = Input.Description
					}
				}.Create();
			}
		}
	}
}
