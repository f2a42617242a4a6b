/*
 * Emits one custom field preset packet per referral source preset row, bound to the contact
 * packet's Referral_Source definition, when preset export is enabled.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

internal class ContactReferralSourcePresetAgent : Agent<ContactReferralSourcePreset, Include_Any>
{
	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(ContactReferralSourcePreset Input, QueryExtractorInputContext InputContext)
	{
		string CustomFieldPresetPacketId = GetContactReferralSourcePresetId(Input.Id);
		if (Include_ContactCustomFieldPreset.IsEnabled())
		{
			// The table and name are the same for every row, so all these presets share one
			// definition id.
			string CustomFieldDefinitionId = GetCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Referral_Source);
			// Unlike preferred-language presets, these carry Subject instead of ReferenceCode and
			// get metadata through WithMeta.
			yield return new Frame<CustomFieldPresetPacket>
			{
				Original =
				{
					Id = CustomFieldPresetPacketId,
					Subject = Input.Subject,
					CustomFieldDefinition   = { Id = CustomFieldDefinitionId },
				},
			}.WithMeta(Input, TargetTimeZone).CreateIfValid();
		}
	}
}
