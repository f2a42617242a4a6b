/*
 * Supplies a fixed set of custom field definitions for contact and matter records instead of
 * reading them from the source. GetItemsAsync builds each definition packet itself, filtered by
 * the two include options. ConvertItemAsync then passes those packets through untouched, so all
 * shaping happens during enumeration.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galnonix.Agents;

internal class StaticDataAgent : Agent<Object, Include_Any>
{
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

	protected override async IAsyncEnumerable<Object> ConvertItemAsync(Object Input, QueryExtractorInputContext InputContext)
	{
		// Items arriving here are already finished CustomFieldDefinitionPacket frames from
		// GetItemsAsync, so no conversion is needed.
		yield return Input;
	}

	protected override async IAsyncEnumerable<Object> GetItemsAsync(CancellationToken Token)
	{
		// Completes at once; it only gives the async iterator an await.
		await Task.CompletedTask;

		(PacketStatus Status, String ParentType, String ChildSubject, String Kind)[] Definitions =
		[
			(Status: PacketStatus.Inactive, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.FenviRex_Id, CustomFieldDefinitionPacketKind.Integer),
			(Status: PacketStatus.Inactive, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.FenviRex_Url, CustomFieldDefinitionPacketKind.WebAddress),
			(Status: PacketStatus.Inactive, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Clio_Id, CustomFieldDefinitionPacketKind.Integer),
			(Status: PacketStatus.Inactive, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.External_Id, CustomFieldDefinitionPacketKind.TextLine),
			(Status: PacketStatus.Inactive, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.NetDocuments_Url, CustomFieldDefinitionPacketKind.WebAddress),
			(Status: PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Native, CustomFieldDefinitionPacketKind.TextLine),
			(Status: PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.ReferredBy, MigrationDbContextTables.ContactPacket),
			(Status: PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Referral_Source, CustomFieldDefinitionPacketKind.TextLine),
			(Status: PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SourcedBy, MigrationDbContextTables.UserPacket),
			(Status: PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Tax_IdentificationNumber, CustomFieldDefinitionPacketKind.TextLine),
			(Status: PacketStatus.Active, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.External_ReferenceCode, CustomFieldDefinitionPacketKind.TextLine),
			(Status: PacketStatus.Active, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.CourtCase_Number, CustomFieldDefinitionPacketKind.TextLine),
			(Status: PacketStatus.Active, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.External_Id, CustomFieldDefinitionPacketKind.TextLine),
			(Status: PacketStatus.Active, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.CourtCase_Jurisdiction, CustomFieldDefinitionPacketKind.TextLine),
			(Status: PacketStatus.Active, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Location, CustomFieldDefinitionPacketKind.TextLine),
			(Status: PacketStatus.Active, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Judge_Name, CustomFieldDefinitionPacketKind.TextLine)
		];

		// Each tuple lists status, owning table, field name and field kind. The FenviRex, Clio,
		// External_Id and NetDocuments contact fields are emitted as Inactive. ReferredBy and
		// SourcedBy use a table name as their Kind instead of a CustomFieldDefinitionPacketKind
		// value.
		foreach (var Definition in Definitions)
		{
			// Both options are asked about every definition whatever its parent type, and either
			// one accepting it is enough. When both accept, the definition is still emitted only
			// once.
			var IncludeParent = Include_ContactCustomFieldDefinition.Includes_Parent(Definition.ParentType);
			var IncludeParentChild = Include_MatterCustomFieldDefinition.Includes_Parent(Definition.ParentType);

			if (IncludeParent || IncludeParentChild)
			{
				var Item = new Frame<CustomFieldDefinitionPacket>()
				{
					Original = {
						Status = Definition.Status,
						Id = Frame.AggregateId(Definition.ParentType, Definition.ChildSubject),
						Kind = Definition.Kind,
						Subject = Definition.ChildSubject,
						Parent = { Type = Definition.ParentType }
					}
				}.Create();

				// Definitions rejected by both options are skipped without any output.
				yield return Item;
			}
		}
	}
}
