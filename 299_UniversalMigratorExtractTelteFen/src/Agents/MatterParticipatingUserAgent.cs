/*
 * Turns each legacy matter participating-user row into matter participant packets, one per role
 * slot, but only when participating-user output is enabled. ConvertItemAsync pairs each slot's
 * contact id with a role name and a display order. It resolves that contact to a user id through
 * the Users cache, builds a participant frame on the row's matter, and yields whatever
 * CreateIfValid returns for all thirteen slots.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;
internal class MatterParticipatingUserAgent : Agent<MatterParticipatingUser, Include_Any>
{
	public required UniversalMigrator.Agents.Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

	public required UserCache_ByContactId Users { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingUser Input, QueryExtractorInputContext InputContext)
	{
		// Base id for the row; each slot's frame id is built from it together with that slot's
		// display order.
		string id = GetMatterParticipatingUserId(Input.Id);

		if (Include_MatterParticipatingUser.IsEnabled())
		{
			// Three fixed roles come first with orders 1 to 3, then ten numbered slots whose role
			// name is taken from the row's matching participant type name, with orders 4 to 13.
			var roles = new[]
			{
				(UserId: Input.OriginatingId, RoleSubject: CustomFieldDefinitionPacketNames.OriginatingAttorney, displayOrder: 1),
				(UserId: Input.CaseManagerId, RoleSubject: CustomFieldDefinitionPacketNames.ResponsibleAttorney, displayOrder: 2),
				(UserId: Input.ParalegalId, RoleSubject: CustomFieldDefinitionPacketNames.Paralegal, displayOrder: 3),
				(UserId: Input.Role1_Id, RoleSubject: Input.Participant1TypeName, displayOrder: 4),
				(UserId: Input.Role2_Id, RoleSubject: Input.Participant2TypeName, displayOrder: 5),
				(UserId: Input.Role3_Id, RoleSubject: Input.Participant3TypeName, displayOrder: 6),
				(UserId: Input.Role4_Id, RoleSubject: Input.Participant4TypeName, displayOrder: 7),
				(UserId: Input.Role5_Id, RoleSubject: Input.Participant5TypeName, displayOrder: 8),
				(UserId: Input.Role6_Id, RoleSubject: Input.Participant6TypeName, displayOrder: 9),
				(UserId: Input.Role7_Id, RoleSubject: Input.Participant7TypeName, displayOrder: 10),
				(UserId: Input.Role8_Id, RoleSubject: Input.Participant8TypeName, displayOrder: 11),
				(UserId: Input.Role9_Id, RoleSubject: Input.Participant9TypeName, displayOrder: 12),
				(UserId: Input.Role10_Id, RoleSubject: Input.Participant10TypeName, displayOrder: 13),
			};

			foreach (var (UserId, RoleSubject, displayOrder) in roles)
			{
				// Holds the user resolved for the current slot, whatever its role, using the
				// contact-id cache.
				string? OriginatingAttorneyUserId = GetUserIdByContactId(UserId, Users);

				string frameId = Frame.PrefixId(id, displayOrder);
				Frame<MatterParticipatingEntityPacket> Participating = new Frame<MatterParticipatingEntityPacket>()
				{
					Original = new MatterParticipatingEntityPacket
					{
						Id = frameId,
						DisplayOrder = displayOrder,
						Matter = { Id = $"{Input.MatterId}" },
						Participant = { Type = MigrationDbContextTables.UserPacket, Id = OriginatingAttorneyUserId, Role = RoleSubject }
					}
				};
				var created = Participating.CreateIfValid();

				// Each slot's result is yielded as returned, so the caller sees one item per slot.
				yield return created;
			}
		}
		yield break;
	}
}
