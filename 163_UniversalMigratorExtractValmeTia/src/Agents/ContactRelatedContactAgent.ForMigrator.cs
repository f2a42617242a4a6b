/*
 * Turns each contact-to-contact relation record into one related-entity packet, when its include
 * is enabled, that links the parent contact to the child contact. The relation type id is looked
 * up in the type cache, and its subject becomes the child's role.
 */
using JetBrains.Annotations;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeTia.Caching;
using UniversalMigrator.Extract.ValmeTia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeTia.Agents;

internal class ContactRelatedContactAgent : Agent<ContactRelatedContact, Include_Any>
{
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
	public required ContactRelatedContact_TypeCache ContactRelatedContact_TypeCache { protected get; init; }

    [MustDisposeResource]
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactRelatedContact Input, QueryExtractorInputContext InputContext)
	{
		string Id = Input.Id;

		if (Include_ContactRelatedContact.IsEnabled())
		{
			// Only the first cached type for the id is used. If there is none, or its subject is
			// null, UnilateralWorkaround.Explode is called.
			string RelationshipType = (
				ContactRelatedContact_TypeCache.ByIds[Input.RelationshipTypeID]
			).FirstOrDefault()?.Subject ?? UnilateralWorkaround.Explode<string>();

			// Both ends are set to the contact packet type and kind, and only the child carries
			// the role.
			yield return new Frame<ContactRelatedEntityPacket>()
			{
				Original =
				{
					Id = Id,
					Parent =
					{
						Type = MigrationDbContextTables.ContactPacket,

						Id = Input.ParentId,

						Kind = MigrationDbContextTables.ContactPacket,
					},
					Child =
					{
						Type = MigrationDbContextTables.ContactPacket,

						Id = Input.ChildId,

						Kind = MigrationDbContextTables.ContactPacket,

						Role = RelationshipType,
					},
				},
			}.Create();
		}
	}
}
