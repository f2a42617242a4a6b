/*
 * Emits each contact alias as a Name_Nickname custom field value attached to its parent record,
 * when the contact custom field value option is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Extract.SyleTec.RelationalModel;

namespace UniversalMigrator.Extract.SyleTec.Agents;

internal class ContactAliasAgent : Agent<ContactAlias, Include_Any>
{
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue
	{
		protected get;
		init;
	}

	public required NameCache Cache
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactAlias Input, QueryExtractorInputContext InputContext)
	{
		// The value id is derived from the alias id itself, so each alias yields its own value.
		var id = GetContactAliasId(Input.Id);
		// The parent's table type is resolved through the NameCache from ParentId, so the
		// polymorphic parent reference points at the right table.
		var type = GetTableType(Cache, Input.ParentId);

		if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue, false))
		{
			var item = new Frame<CustomFieldValuePacket>
			{
				Original =
				{
					Id = id,
					Value = Input.Description,
					Parent = PolymorphicIds.From($"{Input.ParentId}", type),
					CustomFieldDefinition =
					{
						Id = CustomFieldDefinitionPacketNames.Name_Nickname
					}
				}
			}.CreateIfValid();

			yield return item;
		}
	}
}
