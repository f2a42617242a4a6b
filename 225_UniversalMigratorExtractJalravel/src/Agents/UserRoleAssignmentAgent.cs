/*
 * Turns each legacy user-to-role assignment into a participating-entity packet that links a user
 * category to a user, but only while that include is enabled. The role and user ids pass through
 * the AgentExtensions mappers, so the packet points at the category built by UserRoleAgent and at
 * the mapped user id. The packet's own id is aggregated from both mapped ids.
 */
namespace UniversalMigrator.Extract.Jalravel.Agents
{
	using global::System.Threading.Tasks;
	
	using global::UniversalMigrator.Agents;
	using global::UniversalMigrator.Agents.Model;
	using global::UniversalMigrator.Agents.Model.Modifications;
	using global::UniversalMigrator.Agents.Model.Reconstruction;
	using global::UniversalMigrator.Data;
	using global::UniversalMigrator.Data.Attributes;
	using global::UniversalMigrator.Data.Attributes.Modifications;
	using global::UniversalMigrator.Data.Formats;
	using global::UniversalMigrator.Data.Models;
	using global::UniversalMigrator.Data.Models.Modifications;
	using global::UniversalMigrator.Storage;
	using global::UniversalMigrator.Storage.Modifications;
	using global::UniversalMigrator.Extensions;
	using global::UniversalMigrator.Extract.Jalravel.Legacy;
	using global::UniversalMigrator.Extract.Jalravel.Xml;
	
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	
	using global::UniversalMigrator.Data.Models.Internal;
	
	internal class UserRoleAssignmentAgent : Agent<UserRoleAssignment, Include_Any>
	{
		public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser
		{
			protected get;
			init;
		}
		
		protected override async IAsyncEnumerable<object> ConvertItemAsync(UserRoleAssignment Input, QueryExtractorInputContext InputContext)
		{
			// The role id is mapped exactly as UserRoleAgent maps a role's Id, which lets
			// UserCategory.Id below refer to that agent's packet.
			string UserRoleId = AgentExtensions.GetUserRoleId(Input.RoleId);
			string UserId = AgentExtensions.GetUserId(Input.UserId);

			// The id combines the mapped role and user ids, so it names this one pairing rather
			// than either side alone.
			string UserCategoryParticipatingEntityId = Frame.AggregateId(UserRoleId, UserId);

			if (Include_UserCategoryParticipatingUser.IsEnabled())
			{
				Frame<UserCategoryParticipatingEntityPacket> UserCategoryParticipatingEntity = new Frame<UserCategoryParticipatingEntityPacket>()
				{
					Original =
					{
						Id = UserCategoryParticipatingEntityId,
						
						UserCategory =
						{
							Id = UserRoleId
						},

						Participant =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id = UserId
						}
					}
				}
				.Create();

				yield return UserCategoryParticipatingEntity;
			}
		}
	}
}
