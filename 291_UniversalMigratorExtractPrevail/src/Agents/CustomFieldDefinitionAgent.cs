/*
 * Converts cached custom field definitions into custom field definition packet frames for contacts
 * or matters. Items come from the injected cache rather than from a query. Each item is mapped to
 * a parent table name and a packet kind, then dropped unless either include switch accepts that
 * parent.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

internal class CustomFieldDefinitionAgent : Agent<CustomFieldDefinition, Include_Any>
{
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition
	{
		protected get;
		init;
	}

	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition
	{
		protected get;
		init;
	}

	public required CustomFieldDefinitionCache Cache
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinition Input, QueryExtractorInputContext InputContext)
	{
		string id = Input.Id;
		// Any parent type other than Contact or Matter throws here, before the include check. Such
		// a definition therefore stops the enumeration instead of being skipped.
		string parentType = Input.ParentType switch
		{
			CustomFieldDefinitionParentType.Contact => MigrationDbContextTables.ContactPacket, 
			CustomFieldDefinitionParentType.Matter => MigrationDbContextTables.MatterPacket, 
			_ => throw new SwitchExpressionException(Input.ParentType), 
		};
		// The field code is parsed into a type. Text and CaseNumber both become single-line text,
		// Memo becomes a text area, and unrecognised types fall back to Unknown.
		string kind = CustomFieldDefinitionTypes.Parse(Input.Field) switch
		{
			CustomFieldDefinitionType.Text => CustomFieldDefinitionPacketKind.TextLine, 
			CustomFieldDefinitionType.Memo => CustomFieldDefinitionPacketKind.TextArea, 
			CustomFieldDefinitionType.CaseNumber => CustomFieldDefinitionPacketKind.TextLine, 
			CustomFieldDefinitionType.Date => CustomFieldDefinitionPacketKind.Date, 
			CustomFieldDefinitionType.Time => CustomFieldDefinitionPacketKind.Time, 
			CustomFieldDefinitionType.Logical => CustomFieldDefinitionPacketKind.CheckBox, 
			CustomFieldDefinitionType.Number => CustomFieldDefinitionPacketKind.Number, 
			_ => CustomFieldDefinitionPacketKind.Unknown, 
		};
		if (!(Include_ContactCustomFieldDefinition.Includes_Parent(parentType) || Include_MatterCustomFieldDefinition.Includes_Parent(parentType)))
		{
			yield break;
		}
		// Only the parent's type is set, with no parent id, and the frame is built with Create
		// rather than CreateIfValid.
		yield return new Frame<CustomFieldDefinitionPacket>
		{
			Original =
			{
				Id = id,
				Kind = kind,
				ReferenceCode = Input.Field,
				Subject = Input.Subject,
				Description = Input.Description,
				Required = Input.IsRequired,
				Parent = { Type = parentType },
			},
		}.Create();
	}

	protected override IAsyncEnumerable<CustomFieldDefinition> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
