/*
 * Fetches contact custom field definitions. The three overrides give the base Endpoint its
 * endpoint, item and page fragments. ListAsync makes a single page request with an empty get-all
 * body and yields the definitions it returns.
 */
using System.Runtime.CompilerServices;
using JetBrains.Annotations;

namespace UniversalMigrator.Connectivity.RocketMatter;

[PublicAPI]
public class ContactCustomFieldDefinitionEndpoint : Endpoint<Guid, CustomFieldDefinitionJson, ContactCustomFieldDefinitionItemResponseJson, ContactCustomFieldDefinitionListResponseJson>
{
	protected override string EndpointFragment()
	{
		return "contact/custom-fields";
	}

	protected override string ItemFragment()
	{
		return "Get contact custom field";
	}

	protected override string PageFragment()
	{
		return "Get all contact custom fields";
	}

	public override async IAsyncEnumerable<CustomFieldDefinitionJson> ListAsync(bool? ThrowOnException = null, [EnumeratorCancellation] CancellationToken Token = default)
	{
		ContactCustomFieldDefinitionListResponseJson? List = await PageResponseAsync(new RequestJson<GetAllRequestJson>(new GetAllRequestJson()), ThrowOnException, Token).DefaultAwait();

		// List?.Data is null both when no response came back and when the response has no Data;
		// EmptyIfNull is applied to that combined case.
		foreach (CustomFieldDefinitionJson Item in (List?.Data).EmptyIfNull())
		{
			yield return Item;
		}
	}
}
