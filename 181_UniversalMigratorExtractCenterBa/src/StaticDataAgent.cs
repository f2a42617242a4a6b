/*
 * Emits fixed reference frames that are not read from the source. These are the two contact
 * categories and three built-in custom field definitions, each only when its include option allows
 * it. ConvertItemAsync passes every frame through unchanged.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;
using IncludeFlags = UniversalMigrator.Agents.Include_Any;

namespace UniversalMigrator.Extract.CenterBase.Agents;

internal class StaticDataAgent
	: Agent<Frame, IncludeFlags>
{
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		Frame Input, AgentContext InputContext)
	{
		// Items from GetItemsAsync are already complete frames, so conversion returns each one as
		// it is.
		yield return Input;
	}

	protected override async IAsyncEnumerable<Frame> GetItemsAsync(
		CancellationToken Token)
	{
		if (Include_ContactCategory.IsEnabled())
		{
			// The snake-case category names from Agent serve as both id and subject. The PNC name
			// is the same prefix GetPotentialNewClientId uses.
			string[] Ids = [ContactCategory_Contact, ContactCategory_PNC];
			foreach (string Id in Ids)
			{
				// CreateIfValid gives null for a frame that does not validate, and such a frame is
				// skipped.
				Frame? Out = new Frame<ContactCategoryPacket>()
					.SetId(Id)
					.SetSubject(Id)
					.CreateIfValid();
				if (Out != null) yield return Out;
			}
		}
		(string Table, string Kind, string Name)[] Definitions =
			[
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketKind.Date,
				 CustomFieldDefinitionPacketNames.Birth_Date),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketKind.TextLine,
				 CustomFieldDefinitionPacketNames.SocialSecurityNumber),
				(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketKind.TextLine,
				 CustomFieldDefinitionPacketNames.Custom_ReferenceCode)
			];
		foreach ((string Table, string Kind, string Name) in Definitions)
		{
			// A definition is emitted when either the contact or the matter include option accepts
			// its parent table.
			if ((Include_ContactCustomFieldDefinition.Includes_Parent(Table))
				|| Include_MatterCustomFieldDefinition.Includes_Parent(Table))
			{
				// The name serves as id and subject, and the tuple supplies the field kind and the
				// parent table type.
				Frame? Out = new Frame<CustomFieldDefinitionPacket>()
					.SetId(Name)
					.SetValue(Packet => Packet.Kind, Kind)
					.SetSubject(Name)
					.SetValue(Packet => Packet.Parent.Type, Table)
					.CreateIfValid();
				if (Out != null) yield return Out;
			}
		}
	}
}
