/*
 * Reads library-group memberships from a member cache, grouped by group. When the
 * participating-user include is enabled, it emits one participation packet per member, linking the
 * group's user category to that user. The group Id is checked before the include flag, so a group
 * without an Id throws even when output is switched off.
 */
using System.Data;
using System.Linq;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork.Caching;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.IManageWork.Agents;

internal class UserCategoryParticipatingUserAgent : Agent<IGrouping<LibraryGroupJson, LibraryUserJson>, Include_Any>
{
	public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }
	public required LibraryGroupMemberApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync( IGrouping<LibraryGroupJson, LibraryUserJson> Group, QueryExtractorInputContext InputContext, AgentContext Context )
	{
		var UserCategoryId = Group.Key?.Id ?? throw new ArgumentException();

		if( Include_UserCategoryParticipatingUser.IsEnabled( false ) )
		{
			foreach( var Entity in Group.AsEnumerable() )
			{
				var EntityId = Entity.Id ?? throw new ArgumentException();
				// Combining the category and user Ids gives each membership pair its own packet
				// Id; a member with a null Id throws ArgumentException.
				var Id = Frame.AggregateId( UserCategoryId, EntityId );

				// The participant is typed as a user packet, so it refers to the member's user
				// record.
				var OutputFrame = new Frame<UserCategoryParticipatingEntityPacket>
				{
					Original =
					{
						Id = Id,
						UserCategory = { Id = UserCategoryId },
						Participant = { Type = MigrationDbContextTables.UserPacket, Id = EntityId }
					}
				}.Create();

				yield return OutputFrame;
			}
		}
	}

	protected override IAsyncEnumerable<IGrouping<LibraryGroupJson, LibraryUserJson>> GetItemsAsync( CancellationToken Token )
	{
		return Cache.ByIds.ToAsyncEnumerable();
	}
}
