/*
 * Turns each contact preferred-language row into custom field value packets on that contact, one
 * per language slot, but only when value export is enabled. Each packet's Value goes through the
 * same preset id function that ContactPreferredLanguagePresetAgent applies to preset ids, so a
 * value matches a preset when its language string equals that preset's Id.
 */
using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

internal class ContactPreferredLanguageAgent : Agent<ContactPreferredLanguage, Include_Any>
{
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(ContactPreferredLanguage Input, QueryExtractorInputContext InputContext)
	{
		// This is a shared prefix: each slot's packet id is this prefix joined with the slot
		// number.
		string CustomFieldValuePacketIdPrefix = GetContactPreferredLanguageId(Input.Id);
		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			string PolymorphicPacketParentType = MigrationDbContextTables.ContactPacket;
			// The slot number serves as both DisplayOrder and id suffix, so Language_2 gets order
			// 2 and suffix 2.
			List<(int, string)> Languages = [ ( 1, Input.Language_1 ), ( 2, Input.Language_2 ), ( 3, Input.Language_3 ) ];
			foreach ((int Index, string Language) in Languages)
			{
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.PrefixId(CustomFieldValuePacketIdPrefix, Index),
						DisplayOrder = Index,
						Value = GetContactPreferredLanguagePresetId(Language),
						Parent = PolymorphicIds.From(GetContactId(Input.Contact_Id), PolymorphicPacketParentType),
						CustomFieldDefinition = { Id = GetCustomFieldDefinitionId(PolymorphicPacketParentType, Custom_Contact_Language_Preferred) },
					}
				}.WithMeta(Input, TargetTimeZone).CreateIfValid();
			}
		}
	}
}
