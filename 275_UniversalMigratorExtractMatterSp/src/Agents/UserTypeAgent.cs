/*
 * Converts one source user type into a single user-category packet when user categories are
 * included. Its subject and description come from a picklist item matched by the type's reference
 * code.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MatterSphere.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MatterSphere.Agents;

#region Agents

internal class UserTypeAgent : Agent<UserType, Include_Any>
{
	public required Include_UserCategory Include_UserCategory { protected get; init; }
	public required PicklistItemLookup_ByTypeByCodeByCulture Picklists { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(UserType Input, QueryExtractorInputContext InputContext)
	{
		string UserTypeId = AgentExtensions.GetUserTypeId(Input.Id);

		if (Include_UserCategory.IsEnabled())
		{
			// Takes the first picklist item matching the reference code, or null when none
			// matches.
			var EnLUsergroup = Picklists.GetByIds(PicklistItemTypes.Department, Input.ReferenceCode).FirstOrDefault();

			var Target = new Frame<UserCategoryPacket>(
				new UserCategoryPacket()
				{
					Status = Input.IsActive ? PacketStatus.Enabled : PacketStatus.Disabled,
					Id = UserTypeId,

					ReferenceCode = Input.ReferenceCode,

					Subject = EnLUsergroup?.Subject ?? AgentStrings.GetUserTypeName(),
					Description = EnLUsergroup?.Description ?? AgentStrings.GetUserTypeName(),
				}
			)
			.Create();

			yield return Target;
		}
	}
}

#endregion
