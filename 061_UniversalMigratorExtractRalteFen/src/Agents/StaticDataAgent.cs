/*
 * Produces a fixed set of custom field definitions for contacts, document folders and document
 * files instead of reading them from a source. GetItemsAsync walks a hard-coded table and yields a
 * CustomFieldDefinitionPacket frame for each row whose parent type passes the include filters.
 * ConvertItemAsync then forwards each item unchanged.
 */
using Framework;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RalteFen.Agents;

internal class StaticDataAgent : Agent<object, Include_Any>
{
	/// <summary>
	/// These three include filters are set at construction, and GetItemsAsync reads them to decide
	/// which parent types get definitions.
	/// </summary>
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	public required Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { protected get; init; }
	public required Include_DocumentFolderCustomFieldDefinition Include_DocumentFolderCustomFieldDefinition { protected get; init; }

	/// <summary>
	/// Items arrive as finished frames, so conversion yields the input once with no per-item work.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	/// <summary>
	/// The Kind column holds either a field kind such as CheckBox or Date, or a table name for
	/// fields whose values point at presets, users or folders.
	/// </summary>
	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		(string Parent, string Id, string Kind)[] Pairs = [
			(MigrationDbContextTables.ContactPacket, Custom_Contact_IsPrivate, CustomFieldDefinitionPacketKind.CheckBox),
			(MigrationDbContextTables.ContactPacket, Custom_Contact_Company, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.DocumentFolderPacket, Custom_Folder_Jurisdiction, MigrationDbContextTables.CustomFieldPresetPacket),
			(MigrationDbContextTables.DocumentFolderPacket, Custom_Folder_FolderStatus, MigrationDbContextTables.CustomFieldPresetPacket),
			(MigrationDbContextTables.DocumentFolderPacket, Custom_Folder_AssignedToUserId, MigrationDbContextTables.UserPacket),
			(MigrationDbContextTables.DocumentFolderPacket, Custom_Folder_IsPrivate, CustomFieldDefinitionPacketKind.CheckBox),
			(MigrationDbContextTables.DocumentFolderPacket, Custom_Folder_DateOpened, CustomFieldDefinitionPacketKind.Date),
			(MigrationDbContextTables.DocumentFolderPacket, Custom_Folder_DateClosed, CustomFieldDefinitionPacketKind.Date),
			(MigrationDbContextTables.DocumentFilePacket, Custom_Document_Status, MigrationDbContextTables.CustomFieldPresetPacket),
			(MigrationDbContextTables.DocumentFilePacket, Custom_Document_IsPrivate, CustomFieldDefinitionPacketKind.CheckBox),
			(MigrationDbContextTables.DocumentFilePacket, Custom_Document_FileDate, CustomFieldDefinitionPacketKind.Date),
			(MigrationDbContextTables.DocumentFilePacket, Custom_Document_UploadedById, MigrationDbContextTables.UserPacket),
			(MigrationDbContextTables.DocumentFilePacket, Custom_Document_FolderId, MigrationDbContextTables.DocumentFolderPacket),
		];

		foreach ((string Parent, string Id, string Kind) in Pairs)
		{
			// Each row is tested against all three filters, so it is emitted if any filter accepts
			// its parent type, not only the filter named for that type.
			if
			(
				Include_ContactCustomFieldDefinition.Includes_Parent(Parent)
				|| Include_DocumentFileCustomFieldDefinition.Includes_Parent(Parent)
				|| Include_DocumentFolderCustomFieldDefinition.Includes_Parent(Parent)
			)
			{
				// The identifier is built from both the parent type and the field id, while
				// Subject keeps the bare field id.
				string Identifier = GetCustomFieldDefinitionId(Parent, Id);
				// CreateIfValid gives a nullable frame, and that result is yielded as it is.
				Frame<CustomFieldDefinitionPacket>? NewFrame = new Frame<CustomFieldDefinitionPacket>
				{
					Original =
					{
						Id = Identifier,
						Kind = Kind,
						Subject = Id,
						Parent =
						{
							Type = Parent,
						},
					},
				}.CreateIfValid();
				yield return NewFrame;
			}
		}
	}
}
