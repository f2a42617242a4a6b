/*
 * Turns each legacy matter-user link into one MatterParticipatingEntityPacket frame for a user
 * participant, built only when Include_MatterParticipatingUser is enabled. The role starts as the
 * Subject of the first cached user role type. It is swapped for an attorney custom-field name when
 * it mentions Responsible or Supervising. The packet Id is aggregated from the record's three-part
 * key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeTia.Caching;
using UniversalMigrator.Extract.ValmeTia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeTia.Agents;

class MatterParticipatingUserAgent : Agent<MatterParticipatingUser, Include_Any>
{
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required MatterParticipatingUser_TypeCache UserRoles { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingUser Input, QueryExtractorInputContext InputContext)
	{
		(string IdPart1, string IdPart2, string IdPart3) = Input.Id;

		if (!Include_MatterParticipatingUser.IsEnabled())
		{
			yield break;
		}

		string roleName = UserRoles.ByIds[Input.RelationShipTypeId].FirstOrDefault()?.Subject ?? throw Assert.Failure();
		string Role = roleName;
		// Map system role to custom field if known
		if (roleName.Contains(nameof(MatterAttorney_Type.Responsible), StringComparison.OrdinalIgnoreCase))
		{
			Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney ?? throw Assert.Failure();
		}
		// This test runs after the Responsible test, so a name containing both words, such as
		// "Responsible Supervising", ends as SupervisingAttorney. Matching is a case-insensitive
		// substring test, so "supervising partner" also maps.
		if (roleName.Contains(nameof(MatterAttorney_Type.Supervising), StringComparison.OrdinalIgnoreCase))
		{
			Role = CustomFieldDefinitionPacketNames.SupervisingAttorney ?? throw Assert.Failure();
		}

		yield return new Frame<MatterParticipatingEntityPacket>
		{
			Original =
			{
				Id = Frame.AggregateId(IdPart1, IdPart2, IdPart3),
				Matter = { Id = Input.MatterId },
				Participant =
				{
					Type = MigrationDbContextTables.UserPacket,
					Id = Input.UserId,
					Role = Role,
				},
			}
		}.Create();
	}
}
