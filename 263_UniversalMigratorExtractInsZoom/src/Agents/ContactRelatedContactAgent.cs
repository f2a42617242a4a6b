/*
 * Converts one legacy contact-to-contact relation row into at most one relation packet that links
 * two contact packets. A packet is yielded only when the contact-relation switch is on and a
 * non-empty target id is derived; the parent keeps the row's relationship kind, while the child's
 * kind and both roles are Relative.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

internal class ContactRelatedContactAgent : Agent<ContactRelatedContact, Include_Any>
{
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactRelatedContact Input, QueryExtractorInputContext InputContext)
	{
		// With Default false, a switch set to none counts as off, so nothing is yielded.
		if (Include_ContactRelatedContact.IsEnabled(Default: false))
		{
			// A null or empty id ends the method with nothing yielded.
			string TargetId = GetContactRelatedContactId(Input.Id);
			if (TargetId.IsNotNullOrEmpty())
			{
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
				// Metadata from the input and the target time zone is attached before
				// CreateIfValid produces the yielded result.
				yield return Record.WithMeta(Input, TargetTimeZone).CreateIfValid();
			}
		}
	}
}
