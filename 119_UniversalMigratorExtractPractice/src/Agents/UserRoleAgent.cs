/*
 * Turns each legacy user role row into a user category participation packet that links the role's
 * category to the user. It does this only while the participation include flag is enabled, and it
 * resolves the row's role, user and audit user names through the shared id lookups.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Agents.Collections;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Extract.PracticeEvolve.AgentExtensions;
using static UniversalMigrator.Storage.Frame;
using static UniversalMigrator.Storage.MigrationDbContextTables;
using static UniversalMigrator.Storage.PolymorphicIds;

#pragma warning disable CS1591

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

using x = UserRole;

/// <summary>
/// Converts UserRole rows, with the include flag injected at construction because it is required.
/// </summary>
class UserRoleAgent : Agent<x, Include_Any>
{
	// Migrator Agent Protocols

	public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

	// Conversion Methods

	protected override async IAsyncEnumerable<object> ConvertItemAsync(x Input, QueryExtractorInputContext InputContext)
	{
		// The escaped braces wrap the source id, so an Input.Id of 42 gives Id("{42}").
		var id = Id($"{{{Input.Id}}}");

		// When the flag is disabled the method yields nothing, so the row produces no output.
		if (Include_UserCategoryParticipatingUser.IsEnabled())
		{
			// The role id becomes the user category id, and the participant is always typed as a
			// user packet.
			var UserCategoryRoleId = GetRoleId(Input.RoleId);
			var UserId = GetUserId(Input.UserId);
			UserCategoryParticipatingEntityPacket result = new()
			{
				Id						     = id                                                       ,
				UserCategory				 = { Id = UserCategoryRoleId }                                       ,
				Participant					 = { Type = MigrationDbContextTables.UserPacket, Id = UserId }                                         ,
				Created						 = { At = Input.Created_At.WithTimeZone(TargetTimeZone), By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName)) },
				Updated						 = { At = Input.Updated_At.WithTimeZone(TargetTimeZone), By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName)) },
			};

			// Yields at most one object per input row.
			yield return result.Create();
		}
	}
}
