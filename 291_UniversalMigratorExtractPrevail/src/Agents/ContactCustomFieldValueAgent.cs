/*
 * Emits contact custom field values from each cached contact's own field list, resolving each
 * field to a definition before creating a frame. The lookup key is the contact parent type, the
 * contact's Type as category, and the field code, so the same code can map to different
 * definitions for different contact categories. Fields with no matching definition are skipped.
 */
namespace UniversalMigrator.Extract.Prevail.Agents;

internal class ContactCustomFieldValueAgent : Agent<global::UniversalMigrator.Extract.Prevail.Legacy.Contact, Include_Any>
{
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	public required global::UniversalMigrator.Extract.Prevail.Legacy.ContactCache Cache { protected get; init; }

	public required global::UniversalMigrator.Extract.Prevail.Legacy.CustomFieldDefinitionCache_ByLookup CustomFieldDefinitionCache_ByLookup { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(global::UniversalMigrator.Extract.Prevail.Legacy.Contact Input, QueryExtractorInputContext InputContext)
	{
		var id = Input.Id;
		var parentType = MigrationDbContextTables.ContactPacket;

		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			foreach (var (fieldReferenceCode, stringValue) in Input.CustomFieldValues)
			{
				var key = new Legacy.CustomFieldDefinitionCacheKey
				{
					ParentType = global::UniversalMigrator.Extract.Prevail.Legacy.CustomFieldDefinitionParentType.Contact,
					ParentCategory = Input.Type,
					Field = fieldReferenceCode
				};

				// Only the first definition for the key is used; when none matches, FirstOrDefault
				// gives null and the value is dropped.
				var @def = CustomFieldDefinitionCache_ByLookup.ByIds[key].FirstOrDefault();
				if (@def is null) continue;

				var frame = new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(id, parentType, def.Id),
						ReferenceCode = fieldReferenceCode,
						Value = CustomFieldValuePacket.StringValue(stringValue),

						Parent = PolymorphicIds.From(id, parentType),
						CustomFieldDefinition = { Id = def.Id },
					}
				}.CreateIfValid();

				yield return frame;
			}
		}
	}

	protected override IAsyncEnumerable<global::UniversalMigrator.Extract.Prevail.Legacy.Contact> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
