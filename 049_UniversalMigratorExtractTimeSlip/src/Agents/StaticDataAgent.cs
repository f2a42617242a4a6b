/*
 * Emits a fixed list of text-line custom field definitions for contact and matter packets, keeping
 * an entry only when either include setting accepts its class name. GetItemsAsync builds each
 * packet and ConvertItemAsync passes it through unchanged.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSlips.Agents;

internal class StaticDataAgent : Agent<object, Include_Any>
{
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

	/// <summary>
	/// The context is not read; each item reaches output exactly as GetItemsAsync created it.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		(string ClassName, string Subject, string Kind)[] CustomField_Add =
		[
			new(MigrationDbContextTables.ContactPacket, CustomField_FullName, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomField_NickName1, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomField_NickName2, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomField_InReferenceTo, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.MatterPacket, CustomField_FullName, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.MatterPacket, CustomField_NickName1, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.MatterPacket, CustomField_NickName2, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.MatterPacket, CustomField_InReferenceTo, CustomFieldDefinitionPacketKind.TextLine),
		];

		// The checks are OR-ed, so an entry passes when either include accepts its class name.
		foreach (var Add in
			from Add in CustomField_Add
			where
				Include_ContactCustomFieldDefinition.Includes_Parent(Add.ClassName) ||
				Include_MatterCustomFieldDefinition.Includes_Parent(Add.ClassName)
			select Add)
		{
			// The id is derived from class name and subject together, so it depends on both.
			var Out =
				new Frame<CustomFieldDefinitionPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(Add.ClassName, Add.Subject),
						Kind = Add.Kind,
						Subject = Add.Subject,
						Parent = { Type = Add.ClassName },
					},
				}.Create();

			// Nothing is yielded when no entry passes the filter.
			yield return Out;
		}

	}
}
