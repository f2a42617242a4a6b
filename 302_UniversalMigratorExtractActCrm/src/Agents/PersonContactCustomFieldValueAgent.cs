/*
 * Walks every cached person custom field definition and, for each, reads the stored values from
 * the table and column the definition names. It skips blank values and emits one custom field
 * value packet per remaining person value, parented to that person's contact.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class PersonContactCustomFieldValueAgent : Agent<PersonCustomFieldDefinition, Include_ContactCustomFieldValue>
{
	public required PersonCustomFieldDefinitionCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PersonCustomFieldDefinition Input, QueryExtractorInputContext InputContext)
	{
		await foreach (var InputValue in LegacyDb.ListPersonCustomFieldValuesAsync(Input.Id, Input.Table, Input.Column)
					.Where(x => x.Value.IsNotBlank())
					.DefaultAwait())
		{
			var Output = new Frame<CustomFieldValuePacket>();
			// The id combines definition id and person id, so one field's values for different
			// people never share an id.
			Output.Original.Id = Frame.AggregateId(GetId(Input.Id), GetPersonId(InputValue.PersonId));
			Output.Original.Value = InputValue.Value;
			Output.Original.Parent = PolymorphicIds.FromContact(GetPersonId(InputValue.PersonId));
			Output.Original.CustomFieldDefinition.Id = GetId(Input.Id);

			yield return Output.CreateIfValid();
		}
	}

	protected override IAsyncEnumerable<PersonCustomFieldDefinition> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
