using System;
using System.Data;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading.Tasks;
using System.Linq.Expressions;
using System.Collections.Immutable;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.NetDocuments;


namespace UniversalMigrator.Inject.NetDocuments.Agents;

// In NetDocuments, UserCategory represents a User Group.
// UserCategoryParticipatingEntity with Participant = User and UserCategory referring to a User Group
// models a user being added to that group.
//
// This agent takes those merged packets and adds the user to the corresponding group
// via NetDocuments.GroupMember.AddAsync.
internal class UserCategoryParticipatingUserAgent
	: Agent<UserCategoryParticipatingEntityPacket, UserGroupResult, Include_UserCategoryParticipatingUser>
{
	protected override int Maximum_Concurrent_Groups()
	{
		return AgentConcurrency.None;
	}

	protected override IQueryable<Frame<UserCategoryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<UserCategoryParticipatingEntityPacket>> DbSet)
	{
		var x = base.ActionPlanBuilder_ApplyFilter(DbSet);

		// We only want those memberships where the participant refers to a User.
		return x.Where(x => x.Final.Participant.Type == MigrationDbContextTables.UserPacket);
	}

	protected override async Task<UserGroupResult> InjectItemAsync(
		Frame<UserCategoryParticipatingEntityPacket> Input,
		ConcurrentInjectorAgent9Context Context,
		AgentContext AgentContext)
	{
		UserGroupResult? output = null;

		if (Scope.Value is { } x)
		{
			// The user is identified via the source participant packet,
			// and is mapped through Users.
			var UserId = StorageAccess.GetOrThrow(Input, Users, x => x.Final.Participant.Id);
			var GroupId = StorageAccess.GetOrThrow(Input, Groups, x => x.Final.UserCategory.Id);

			// Verify the user exists in NetDocuments.
			var UsersResponse = await AgentContext.ApiClient.User.ListAsync(new UserListRequest()
			{
				RepositoryId = x.RepositoryId
			});

			// A user missing from the repository's user list aborts this item instead of
			// attempting the group add.
			if (!UsersResponse.Members().Any(x => x.Guid == UserId))
			{
				throw new InvalidOperationException();
			}

			var AddResponse = await AgentContext.ApiClient.GroupMember.AddAsync(new AddGroupMemberRequest()
			{
				RepositoryId = x.RepositoryId,
				GroupId = GroupId,
				UserIds = [UserId],
			});

			// A pairing is recorded only when the add returns a non-blank group id; otherwise null
			// is returned and nothing is stored.
			if (AddResponse?.Group?.Id is { } GroupIdNew && GroupIdNew.IsNotBlank())
			{
				output = new UserGroupResult()
				{
					UserId = UserId,
					GroupId = GroupId,
				};
			}
		}

		return output;
	}

	public required UniversalMigrator.Storage.InMemory.Map_Id_To_Result<UserPacket, string> Users { protected get; init; }
	public required UniversalMigrator.Storage.InMemory.Map_Id_To_Result<UserCategoryPacket, string> Groups { protected get; init; }
}


internal record UserGroupResult : DisplayRecord, IHasId<string>, IParsable<UserGroupResult>
{
	/// <summary>
	/// The JSON text is the identifier, so any change to serialized members or their naming changes
	/// the Id of every recorded pairing.
	/// </summary>
	string IHasId<string>.Id => ToString();

	public string UserId { get; init; }
	public string GroupId { get; init; }

	public static UserGroupResult Parse(string s, IFormatProvider? provider)
	{
		if (TryParse(s, provider, out var result))
			return result;

		// Parse throws on anything TryParse rejects, including null or blank ids.
		throw new InvalidOperationException();
	}

	public static bool TryParse([NotNullWhen(true)] string? s, IFormatProvider? provider, [MaybeNullWhen(false)] out UserGroupResult result)
	{
		var ok = false;
		result = default;

		try
		{
			// Rejects JSON that parses but lacks either id, so only complete pairings round-trip.
			if (ConfiguredJsonSerializers.Default.Deserialize<UserGroupResult>(s) is { } y && y.UserId.IsNotBlank() && y.GroupId.IsNotBlank())
			{
				result = y;
				ok = true;
			}
		}
		catch (Exception x)
		{
			x.Ignore();
		}

		return ok;
	}

	public override string ToString()
	{
		var Serialized = ConfiguredJsonSerializers.Default.Serialize(this);

		return Serialized;
	}

	/// <summary>
	/// Overridden so record printing shows both ids explicitly; ToString is replaced by the JSON
	/// form and no longer calls this.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append("UserId = ");
		builder.Append(UserId);
		builder.Append(", GroupId = ");
		builder.Append(GroupId);

		return true;
	}
}
