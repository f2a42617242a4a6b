/*
 * Emits a fixed set of contact custom field definitions as frames and passes them on unchanged.
 * GetItemsAsync walks a hard-coded table of parent type, subject and kind. It skips rows whose
 * parent type the definition include rejects and builds one CustomFieldDefinitionPacket for each
 * remaining row. ConvertItemAsync yields each item as is.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FileMakerPro;
using UniversalMigrator.Extract.FileMakerPro.Contracts;
using UniversalMigrator.Extract.FileMakerPro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FileMakerPro.Agents;

internal class StaticDataAgent : Agent<object, Include_Any> {
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

	/// <summary>
	/// No conversion is needed because GetItemsAsync already yields finished packets; each input
	/// comes out once, unchanged.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext) {
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token) {
		// Each row is parent table, subject and kind; Gender and Language_Native take
		// MigrationDbContextTables.CustomFieldPresetPacket as their kind instead of a
		// CustomFieldDefinitionPacketKind value.
		var aDefinitions = new[] {
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Date, CustomFieldDefinitionPacketKind.Date),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.ClaimNumber, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, MigrationDbContextTables.CustomFieldPresetPacket),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Hobbies, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Native, MigrationDbContextTables.CustomFieldPresetPacket),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_Nickname, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine)
		};

		foreach (var (aParentType, aSubject, aKind) in aDefinitions) {
			// Every row has ContactPacket as its parent, so this filter keeps either all eight
			// rows or none.
			if (!Include_ContactCustomFieldDefinition.Includes_Parent(aParentType)) continue;

			// The Id comes from Frame.AggregateId of parent type and subject, so each definition's
			// id depends only on that pair.
			yield return new Frame<CustomFieldDefinitionPacket> {
				Original = {
					Id = Frame.AggregateId(aParentType, aSubject),
					Kind = aKind,
					Subject = aSubject,
					Parent = {
						Type = aParentType
					}
				}
			}.Create();
		}
		yield break;
	}
}
