/*
 * Emits one custom field preset packet per preferred-language preset row, bound to the contact
 * packet's preferred-language definition, when preset export is enabled. Its id comes from the
 * same function the value agent applies to language strings.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

internal class ContactPreferredLanguagePresetAgent : Agent<ContactPreferredLanguagePreset, Include_Any>
{
	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(ContactPreferredLanguagePreset Input, QueryExtractorInputContext InputContext)
	{
		string CustomFieldPresetPacketId = GetContactPreferredLanguagePresetId(Input.Id);
		// A row whose derived id is null or empty yields nothing.
		if (Include_ContactCustomFieldPreset.IsEnabled() && CustomFieldPresetPacketId.IsNotNullOrEmpty())
		{
			string MigrationDbContextTablesParent = MigrationDbContextTables.ContactPacket;
			string CustomFieldDefinitionId = GetCustomFieldDefinitionId(MigrationDbContextTablesParent, Custom_Contact_Language_Preferred);
			yield return new Frame<CustomFieldPresetPacket>
			{
				Original =
				{
					Id = CustomFieldPresetPacketId,
					ReferenceCode = Input.ReferenceCode,
					CustomFieldDefinition   = { Id = CustomFieldDefinitionId },
				},
			}.CreateIfValid();
		}
	}
}
