/*
 * Turns each related-user record whose parent name is a matter into a packet naming that user as a
 * participant in the matter, when matter participation is included. The parent is looked up in the
 * name cache and the role text in the customer role cache. Records failing either check yield
 * nothing.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.SyleTec.Agents;

class MatterParticipatingUserAgent : Agent<NameRelatedUser, Include_Any>
{
	
	public required NameCache Names { protected get; init; }
	public required CustomerRoleCache Roles { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(NameRelatedUser Input, QueryExtractorInputContext InputContext)
	{
		Name? Matter = Names.ById.TryGetValue(Input.ParentNameId);
		if (Include_MatterParticipatingUser.IsEnabled() && Matter?.Type.IsMatter() == true)
		{
			var AgentId = GetNameRelatedUserId(Input.Id);
			string MatterId = $"{Input.ParentNameId}";
			string UserId = $"{Input.ChildUserId}";
			// A role missing from the cache or with a blank subject is filtered out before
			// joining.
			string? @Role = ImmutableArray
				.Create(Roles.ById.TryGetValue(Input.CustomerRoleId)?.Subject)
				.WhereIsNotBlank()
				.JoinSeparator(", ");

			yield return new MatterParticipatingEntityPacket
			{
				Id = AgentId,
				Matter = new() { Id = MatterId },
				Participant =
				{
					Type = MigrationDbContextTables.UserPacket,
					Id = UserId,
					Role = @Role
				}
			}.CreateIfValid();
		}
	}
}
