/*
 * Turns each legacy user role into a user category packet while the user-category include is
 * enabled, and yields nothing otherwise.
 */
namespace UniversalMigrator.Extract.Jalravel.Agents
{
	using global::System.Threading.Tasks;
	
	using global::UniversalMigrator.Agents;
	using global::UniversalMigrator.Storage;
	using global::UniversalMigrator.Extract.Jalravel.Legacy;
	
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	
	internal class UserRoleAgent : Agent<UserRole, Include_Any>
	{
		public required Include_UserCategory Include_UserCategory
		{
			protected get;
			init;
		}
		
		protected override async IAsyncEnumerable<object> ConvertItemAsync(UserRole Input, QueryExtractorInputContext InputContext)
		{
			// The role id goes through GetUserRoleId, which is the same mapping
			// UserRoleAssignmentAgent applies to RoleId, so both agents agree on the category id.
			string UserRoleId = AgentExtensions.GetUserRoleId(Input.Id);

			if (Include_UserCategory.IsEnabled())
			{
				Frame<UserCategoryPacket> UserCategory = new Frame<UserCategoryPacket>()
				{
					Original =
					{
						Id = UserRoleId,
						Subject = Input.Subject,
						Description = Input.Description
					}
				}
				.Create();

				yield return UserCategory;
			}
		}
	}
}
