/*
 * Converts each legacy related-attorney row into one matter participant packet, but only when
 * participating-user output is enabled. The packet links the attorney's user, found through the
 * contact-id cache, to the row's matter. The role comes from the participant role cache.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Collections.Immutable;

using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;
internal class MatterRelatedAttorneyAgent : Agent<MatterRelatedAttorney, Include_Any>
{
	public required UniversalMigrator.Agents.Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required ParticipantRoleCache Cache { protected get; init; }
	public required UserCache_ByContactId UsersByContactId { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterRelatedAttorney Input, QueryExtractorInputContext InputContext)
	{
		// Id built under the user table from the row id and the matter id.
		var id = Frame.AggregateId(MigrationDbContextTables.UserPacket, $"{Input.Id}", $"{Input.MatterId}");
		if (Include_MatterParticipatingUser.IsEnabled() || Include_MatterParticipatingUser.IsEnabled())
		{
			// Co-counsel stays the role when the role id is not in the cache, or when the cached
			// entry has no string subject.
			string Role = CustomFieldDefinitionPacketNames.CoCounsel;
			if (Cache.ById.TryGetValue(Input.UserRoleId, out var RoleEntity) == true && RoleEntity?.Subject is string RoleSubject)
				Role = RoleSubject;

			Frame<MatterParticipatingEntityPacket> participant = new Frame<MatterParticipatingEntityPacket>()
			{
				Original = new MatterParticipatingEntityPacket
				{
					Id = id,
					Matter = { Id = $"{Input.MatterId}" },
					Participant = { Type = MigrationDbContextTables.UserPacket, Id = GetUserIdByContactId(Input.UserId, UsersByContactId), Role = Role },
				},
			}.WithMeta(Input, TargetTimeZone);
			yield return participant.Create();
		}
	}
}
