/*
 * Turns one branch record into up to two packets, each emitted only when its include switch is
 * enabled. The first is an office packet that carries the branch's reference code, subject and
 * description. The second is a link packet that names the branch's manager as a participating user
 * of that office. Both packets reuse the id derived from the branch id, so the link points at the
 * office produced here.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MatterSphere.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MatterSphere.Agents;

internal class BranchAgent
			: Agent<Branch, Include_Any>
{
	public required Include_Office Include_Office { protected get; init; }
	public required Include_OfficeParticipatingUser Include_OfficeParticipatingUser { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(Branch Input, QueryExtractorInputContext InputContext)
	{
		// This is computed once so that the office packet, the link's own id and the link's office
		// reference all match.
		var targetable = Input.Id.GetBranchId();

		if (Include_Office.IsEnabled())
		{
			var packet = new Frame<OfficePacket>
			{
				Original =
				{
					Id = targetable,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
					Description = Input.Description,
				},
			}.Create();

			yield return packet;
		}

		// The manager is the branch's manager user.
		if (Include_OfficeParticipatingUser.IsEnabled())
		{
			var packet = new Frame<OfficeParticipatingEntityPacket>
			{
				Original =
				{
					Id = targetable,
					
					Office =
					{
						Id = targetable,
					},
					
					Participant =
					{
						Type = MigrationDbContextTables.UserPacket,
						Id = Input.ManagerUserId.GetUserId(),
						Role = CustomFieldDefinitionPacketNames.Manager,
					},
				},
			}
				.CreateIfValid();

			yield return packet;
		}
	}
}
