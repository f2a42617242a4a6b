/*
 * Converts each legacy team into a user category, and into a record that makes the team's leader a
 * participant of that category with the Manager role. Both packets use one id derived from the
 * team id, which is how the participation points back to the category. Each packet is produced
 * only when its own include setting is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MatterSphere.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MatterSphere.Agents
{
	class TeamAgent : Agent<Legacy.Team, UniversalMigrator.Agents.Include_Any>
	{
		required public Include_UserCategory Include_UserCategory { protected get; init; }
		required public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }
		required public Legacy.PicklistItemLookup_ByTypeByCodeByCulture Picklists { protected get; init; }

		protected async override IAsyncEnumerable<object> ConvertItemAsync(Legacy.Team Input, QueryExtractorInputContext InputContext)
		{
			var Id = AgentExtensions.GetTeamId(Input.Id);

			if (Include_UserCategory.IsEnabled())
			{
				// The department picklist entry is looked up by the team's reference code; when
				// none is found, subject and description fall back to empty strings.
				var DepartmentPickListItem = Picklists.GetByIds(Legacy.PicklistItemTypes.Department, Input.ReferenceCode).FirstOrDefault();

				yield return new Frame<UserCategoryPacket>()
				{
					Original =
					{
						Id = Id,

						ReferenceCode = Input.ReferenceCode,

						Subject = DepartmentPickListItem?.Subject ?? string.Empty,
						
						Description = DepartmentPickListItem?.Description ?? string.Empty,
					}
				}.WithMeta(Input, TargetTimeZone).Create();
			}

			if (Include_UserCategoryParticipatingUser.IsEnabled())
			{
				// The participant is the team leader's user id, mapped through GetUserId and typed
				// as a user packet.
				yield return new Frame<UserCategoryParticipatingEntityPacket>()
				{
					Original =
					{
						Id = Id,

						UserCategory =
						{
							Id = Id
						},

						Participant =
						{
							Type = UniversalMigrator.Storage.MigrationDbContextTables.UserPacket,
							Id = AgentExtensions.GetUserId(Input.LeaderUserId),
							Role = UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Manager
						},
					}
				}.CreateIfValid();
			}

		}

	}
}
