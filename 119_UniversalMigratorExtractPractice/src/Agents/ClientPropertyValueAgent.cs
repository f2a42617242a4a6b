/*
 * Turns each legacy client property value row into a custom field value packet whose parent is the
 * client's contact and whose definition comes from the row's property. GetCustomFieldValue renders
 * the value using the property and value caches. The frame is emitted through CreateIfValid, and
 * only when the custom field value include switch is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

internal class ClientPropertyValueAgent : Agent<Legacy.ClientPropertyValue, Include_Any>
{
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	public required ClientCache Clients { protected get; init; }

	public required PropertyCache Properties { protected get; init; }

	public required PropertyValueCache_ByPropertyBySubject Values { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ClientPropertyValue Input,
		QueryExtractorInputContext InputContext)
	{
		string customFieldValueId = PacketId(CustomFieldValueNamespace, Input.Id);

		// The parent contact is looked up by legacy client id in the client cache; a missing entry
		// passes a null entity id on.
		string parentId = GetContactId((await Clients.ById.TryGetValueAsync(Input.ClientId))?.EntityId);
		string parentType = MigrationDbContextTables.ContactPacket;

		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// The value is rendered only inside the enabled branch, so the property and value
			// caches are not read when the switch is off.
			string value = GetCustomFieldValue(Input, Properties, Values);

			var frame = new Frame<CustomFieldValuePacket>(new CustomFieldValuePacket
			{
				Id = customFieldValueId,
				Value = value,
				Parent = PolymorphicIds.From(parentId, parentType),
				CustomFieldDefinition = { Id = GetPropertyId(Input.PropertyId) },
				Created =
				{
					At = Input.Created_At.WithTimeZone(await TargetTimeZone),
					By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName))
				},
				Updated =
				{
					At = Input.Updated_At.WithTimeZone(await TargetTimeZone),
					By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName))
				}
			});

			yield return frame.CreateIfValid();
		}
	}
}
