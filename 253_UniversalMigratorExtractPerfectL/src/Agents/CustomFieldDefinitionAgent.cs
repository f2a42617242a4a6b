/*
 * Emits one custom field definition packet for each custom column of the legacy client or matter
 * table when a matching include switch accepts that parent. GetParentType maps the column's table
 * to the contact or matter packet table. GetDataType maps the legacy column type to a field kind.
 * ConvertItemAsync combines the two and derives the field id from the parent type and the column
 * name.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;


namespace UniversalMigrator.Extract.PerfectLaw.Agents;


internal class CustomFieldDefinitionAgent
	: Agent<ColumnDefinition, Include_Any>
{
	 public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

	 public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

	/// <summary>
	/// The client table maps to contact packets and the matter table to matter packets; any other
	/// table yields null.
	/// </summary>
	protected static string GetParentType (string Table_Name)
	{
		if (TableDefinitions.Client.Equals(Table_Name))
		{
			return MigrationDbContextTables.ContactPacket;
		}
		else if (TableDefinitions.Matter.Equals(Table_Name))
		{
			return MigrationDbContextTables.MatterPacket;
		}
		else
		{
			return null;
		}
	}

	/// <summary>
	/// Unlisted column types fall to Unknown rather than failing; for example, a Decimal column
	/// becomes a Money field and a Double column becomes a Number field.
	/// </summary>
	protected static string GetDataType (ColumnDefinitionType Input)
	{
		switch (Input)
		{
			case ColumnDefinitionType.Boolean:
				return CustomFieldDefinitionPacketKind.CheckBox;
			case ColumnDefinitionType.Date:
				return CustomFieldDefinitionPacketKind.DateTime;
			case ColumnDefinitionType.Decimal:
				return CustomFieldDefinitionPacketKind.Money;
			case ColumnDefinitionType.Double:
				return CustomFieldDefinitionPacketKind.Number;
			case ColumnDefinitionType.Memo:
				return CustomFieldDefinitionPacketKind.TextArea;
			case ColumnDefinitionType.String:
				return CustomFieldDefinitionPacketKind.TextLine;
			default:
				return CustomFieldDefinitionPacketKind.Unknown;
		}
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync (ColumnDefinition Input, QueryExtractorInputContext InputContext)
	{
		var Parent_Type = GetParentType(Input.Table_Name);

		// Either switch may accept the parent type, so one check covers both client and matter
		// columns. Non-custom columns are skipped, and so are tables whose parent type is blank.
		if ((Include_ContactCustomFieldDefinition.Includes_Parent(Parent_Type) || Include_MatterCustomFieldDefinition.Includes_Parent(Parent_Type))
			&& Input.IsCustom && Parent_Type.IsNotBlank())
		{
			var CustomFieldDefinition_Kind = GetDataType(Input.Column_Type);

			yield return new Frame<CustomFieldDefinitionPacket>()
			{
				Original =
				{
					Id = GetCustomFieldId(Parent_Type, Input.Column_Name),
					Kind = CustomFieldDefinition_Kind,
					ReferenceCode = Input.Column_Name,
					Subject = Input.Column_Subject,
					Parent = { Type = Parent_Type },
				},
				Source = { View_Url = $"openClientView('viewClientField','{Input.Column_Name}','{Input.Table_Name}"}
			}
			.Create();
		}
	}
}
