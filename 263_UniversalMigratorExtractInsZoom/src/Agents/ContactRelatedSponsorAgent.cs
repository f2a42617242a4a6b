/*
 * Converts one legacy sponsor row into at most one group relation packet. The company becomes the
 * parent with Group kind and role, and the person becomes the child with GroupMember kind and
 * role. Both sides are typed as contact packets, and the serialized input row is stored as source
 * content.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

internal class ContactRelatedSponsorAgent : Agent<ContactRelatedSponsor, Include_Any>
{
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactRelatedSponsor Input, QueryExtractorInputContext InputContext)
	{
		// With Default false, an unset switch counts as off, so the method yields nothing.
		if (Include_ContactRelatedContact.IsEnabled(Default: false))
		{
			string TargetId = GetContactRelatedSponsorId(Input.Id);
			if (TargetId.IsNotNullOrEmpty())
			{
				string FrameType = MigrationDbContextTables.ContactPacket;
				Frame<ContactRelatedEntityPacket> Record = new()
				{
					Original =
					{
						Id = TargetId,
						Parent =
						{
							Type = FrameType,
							Id = GetCompanyId(Input.Company_Id),
							Kind = ContactRelatedEntityPacketKind.Group,
							Role = ContactRelatedEntityPacketKind.Group,
						},
						Child =
						{
							Type = FrameType,
							Id = GetContactId(Input.Person_Id),
							Kind = ContactRelatedEntityPacketKind.GroupMember,
							Role = ContactRelatedEntityPacketKind.GroupMember
						},
					}
				};
				// Source content is set on the record before metadata is attached and the record
				// is finalised.
				Record.Source.Content = SerializeToString(Input);
				yield return Record.WithMeta(Input, TargetTimeZone).CreateIfValid();
			}
		}
	}
}
