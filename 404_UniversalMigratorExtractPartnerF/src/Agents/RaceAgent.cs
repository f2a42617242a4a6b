/*
 * Maps each legacy Race row to a preset value of the static Race custom field on contacts. It
 * emits a CustomFieldPresetPacket frame only when contact custom-field presets are included.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.PartnerForWindows.Agents;


internal class RaceAgent : Agent<Race, Include_Any>
{
	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset
	{
		protected get;
		init;
	}


	protected override async IAsyncEnumerable<object> ConvertItemAsync( Race Input, QueryExtractorInputContext InputContext )
	{
		string id = GetRaceId( Input.Id );

		if( this.Include_ContactCustomFieldPreset.IsEnabled() )
		{
			// Inactive races are still emitted, marked Deleted, rather than skipped.
			PacketStatus	status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted;
			// Every preset points at the same fixed Race definition on the contact table, found by
			// table and name rather than from the row.
			string			def	= GetStaticCustomFieldDefinitionId( MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Race );
			Frame<CustomFieldPresetPacket> frame =	new Frame<CustomFieldPresetPacket>()
				{
					Original =
					{
						Status = status,
						Id = id,
						Description = Input.Description,
						CustomFieldDefinition =
						{
							Id = def
						}
					}
				}.Create();

			yield return frame;
		}
	}
}
