/*
 * Emits a fixed set of seed records for the Jalravel extraction instead of reading source rows.
 * GetItemsAsync builds an internal contact frame and a table of custom field definitions for
 * contacts and matters, and yields each one. The three required include options decide which of
 * them are emitted. ConvertItemAsync then returns each yielded object unchanged, so records leave
 * the agent exactly as they were built.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.VirtualRecords;
using static UniversalMigrator.Storage.CustomFieldDefinitionPacketNames;
using static UniversalMigrator.Storage.CustomFieldDefinitionPacketKind;
using static UniversalMigrator.Storage.MigrationDbContextTables;
using static UniversalMigrator.Storage.VirtualRecords.VirtualRecordExtensions;
using static UniversalMigrator.Storage.VirtualRecords.Miscellaneous;

namespace UniversalMigrator.Extract.Jalravel.Agents;

using Jalravel = UniversalMigrator.Storage.VirtualRecords.Miscellaneous.Jalravel;

/// <summary>
/// The item type is object because one stream carries both a contact frame and custom field
/// definition packets.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any> {
	
	/// <summary>
	/// Gates only the internal contact frame. Because it is required and init-only, the agent
	/// cannot be constructed without it.
	/// </summary>
	public required Include_Contact Include_Contact { protected get; init; }
	
	/// <summary>
	/// Checked together with the matter option below: a definition is emitted when either option
	/// includes its parent table.
	/// </summary>
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

	/// <summary>
	/// Takes no input from a source. Every record comes from the code in this method, in the order
	/// it appears here.
	/// </summary>
	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token) {
		// Yielded before any definition, and only when contacts are included.
		if (Include_Contact.IsEnabled()) yield return Contact.Internal.Frame();
		
		// Each row gives status, parent table, the key used in the Id, the name stored as Subject,
		// and the field kind. The first fourteen rows use Develop and the last uses Search. Rows
		// are emitted in listed order, and adding a field means adding a row.
		var engines = new[] {
			(Status: PacketStatus.Develop, Parent: MigrationDbContextTables.ContactPacket, Key: Jalravel.DoingBusinessAs, Name: Name_DoingBusinessAs, Kind: CustomFieldDefinitionPacketKind.TextLine),
			(Status: PacketStatus.Develop, Parent: MigrationDbContextTables.ContactPacket, Key: Jalravel.Employer, Name: Employer_Name, Kind: CustomFieldDefinitionPacketKind.TextLine),
			(Status: PacketStatus.Develop, Parent: MigrationDbContextTables.ContactPacket, Key: Birth_Date, Name: Birth_Date, Kind: CustomFieldDefinitionPacketKind.Date),
			(Status: PacketStatus.Develop, Parent: MigrationDbContextTables.ContactPacket, Key: Birth_Place, Name: Birth_Place, Kind: CustomFieldDefinitionPacketKind.TextLine),
			(Status: PacketStatus.Develop, Parent: MigrationDbContextTables.ContactPacket, Key: Death_IsDeceased, Name: Death_IsDeceased, Kind: CustomFieldDefinitionPacketKind.CheckBox),
			(Status: PacketStatus.Develop, Parent: MigrationDbContextTables.ContactPacket, Key: Death_Place, Name: Death_Place, Kind: CustomFieldDefinitionPacketKind.TextLine),
			(Status: PacketStatus.Develop, Parent: MigrationDbContextTables.ContactPacket, Key: Death_Date, Name: Death_Date, Kind: CustomFieldDefinitionPacketKind.Date),
			(Status: PacketStatus.Develop, Parent: MigrationDbContextTables.ContactPacket, Key: Australia.BusinessNumber, Name: Australia_BusinessNumber, Kind: CustomFieldDefinitionPacketKind.TextLine),
			(Status: PacketStatus.Develop, Parent: MigrationDbContextTables.ContactPacket, Key: Australia.CompanyNumber, Name: Australia_CompanyNumber, Kind: CustomFieldDefinitionPacketKind.TextLine),
			(Status: PacketStatus.Develop, Parent: MigrationDbContextTables.ContactPacket, Key: Australia.BusinessType, Name: Australia.BusinessType, Kind: CustomFieldDefinitionPacketKind.TextLine),
			
			(Status: PacketStatus.Develop, Parent: MigrationDbContextTables.MatterPacket, Key: Jalravel.Contact, Name: Jalravel.Contact, Kind: CustomFieldDefinitionPacketKind.TextLine),
			(Status: PacketStatus.Develop, Parent: MigrationDbContextTables.MatterPacket, Key: Jalravel.Employee, Name: Jalravel.Employee, Kind: CustomFieldDefinitionPacketKind.TextLine),
			(Status: PacketStatus.Develop, Parent: MigrationDbContextTables.MatterPacket, Key: Jalravel.Employer, Name: Jalravel.Employer, Kind: CustomFieldDefinitionPacketKind.TextLine),
			(Status: PacketStatus.Develop, Parent: MigrationDbContextTables.MatterPacket, Key: Jalravel.Court, Name: Court, Kind: MigrationDbContextTables.ContactPacket),
			
			(Status: PacketStatus.Search, Parent: MigrationDbContextTables.ContactPacket, Key: AgentExtensions.Jalravel_Id_Client, Name: AgentExtensions.Jalravel_Id_Client, Kind: CustomFieldDefinitionPacketKind.TextLine) 
		};
		
		// Deconstruction is positional, so the tuple elements must stay in the order status,
		// parent, key, name, kind. Several rows pass the same value for key and name, so swapping
		// those two would go unnoticed.
		foreach (var (status, parent, key, name, kind) in engines) {
			// For example, the Birth_Date row has the contact table as its parent. It is still
			// emitted when only the matter option reports that it includes that table.
			if ((Include_ContactCustomFieldDefinition.Includes_Parent(parent)) || (Include_MatterCustomFieldDefinition.Includes_Parent(parent))) {
				// The Id is built from both parent and key, so Jalravel.Employer, listed once
				// under contacts and once under matters, yields two distinct definitions rather
				// than a clash.
				var packet = new Frame<CustomFieldDefinitionPacket> {
					Original = {
						Status = status,
						Id = Frame.AggregateId(parent, key),
						Kind = kind,
						Subject = name,
						Parent = { Type = parent }
					}
				}.Create();
				
				// Create is called before the yield, so each packet leaves this method already
				// finished.
				yield return packet;
			}
		}
	}
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext) {
		// A pass-through: each input is already a complete record, so it produces exactly one
		// output.
		yield return Input;
	}

}
