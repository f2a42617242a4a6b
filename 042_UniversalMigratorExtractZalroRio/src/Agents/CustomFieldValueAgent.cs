/*
 * Turns each custom field value row into one custom field value packet attached to a contact or a
 * matter. The field's definition, looked up in the shared cache, decides the parent kind. The two
 * include settings then decide whether anything is yielded for that parent kind.
 */
using System.Collections.Generic;


using UniversalMigrator.Agents;

using UniversalMigrator.Extract.ZalroRio.Legacy;

using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

class CustomFieldValueAgent : Agent<CustomFieldValue, Include_Any>
{
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required CustomFieldDefinitionCache Cache { protected get; init; }
	protected override async IAsyncEnumerable<object?> ConvertItemAsync(CustomFieldValue Input, QueryExtractorInputContext InputContext)
	{
		var extensionId = $"{Input.Id}";

		// A definition missing from the cache falls back to the contact packet table, as does one
		// whose parent type is neither Contact nor Matter.
		var parentPacketType = Cache.ById.TryGetValue(Input.CustomFieldDefinitionId, null)?.ParentType switch
		{
			CustomFieldParentType.Contact => MigrationDbContextTables.ContactPacket,
			CustomFieldParentType.Matter => MigrationDbContextTables.MatterPacket,
			_ => MigrationDbContextTables.ContactPacket
		};
		if (Include_ContactCustomFieldValue.Includes_Parent(parentPacketType) || Include_MatterCustomFieldValue.Includes_Parent(parentPacketType))
		{
			var parentId = parentPacketType == MigrationDbContextTables.ContactPacket
			  ? Input.ContactId
			  : Input.MatterId;
			// The string, the date shifted into the target time zone and the number are rendered
			// as text, blanks are dropped, and the rest are coalesced in that order.
			var value = new[]
			{
				Input.ValueString,
				CustomFieldValuePacket.StringValue(Input.ValueDate.WithTimeZone(TargetTimeZone!.Value)),
				CustomFieldValuePacket.StringValue(Input.ValueNumeric),
			}.WhereIsNotBlank().Coalesce();

			yield return new Frame<CustomFieldValuePacket>
			{
				Original =
				{
					Id = extensionId,
					Value = value,
					Parent = PolymorphicIds.From((string)$"{parentId}", parentPacketType),
					CustomFieldDefinition = { Id = (string)$"{Input.CustomFieldDefinitionId}" },
				},
			}.CreateIfValid();
		}
		yield break;
	}
}
