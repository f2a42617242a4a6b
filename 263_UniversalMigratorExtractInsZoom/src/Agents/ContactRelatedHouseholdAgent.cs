/*
 * Converts one legacy contact-household relation row into at most one relation packet whose parent
 * and child are both contact packets, shaped the same way as contact-to-contact relations. It is
 * gated by the contact-relation switch rather than a household-specific one.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

internal class ContactRelatedHouseholdAgent : Agent<ContactRelatedHousehold, Include_Any>
{
	/// <summary>
	/// This shared contact-relation switch also controls household relations, so turning it off
	/// stops them too.
	/// </summary>
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactRelatedHousehold Input, QueryExtractorInputContext InputContext)
	{
		// With Default false, a switch set to none counts as off.
		if (Include_ContactRelatedContact.IsEnabled(Default: false))
		{
			string TargetId = GetContactRelatedHouseholdId(Input.Id);
			if (TargetId.IsNotNullOrEmpty())
			{
				// Relative fills the child's kind and both roles, and only the parent's kind comes
				// from the row.
				string Role = ContactRelatedEntityPacketKind.Relative;
				string FrameType = MigrationDbContextTables.ContactPacket;
				Frame<ContactRelatedEntityPacket> Record = new()
				{
					Original =
					{
						Id = TargetId,
						Parent =
						{
							Type = FrameType,
							Id = GetContactId(Input.Parent_Id),
							Kind = Input.Parent_Relationsihp,
							Role = Role,
						},
						Child =
						{
							Type = FrameType,
							Id = GetContactId(Input.Child_Id),
							Kind = Role,
							Role = Role
						},
					}
				};
				yield return Record.WithMeta(Input, TargetTimeZone).CreateIfValid();
			}
		}
	}
}
