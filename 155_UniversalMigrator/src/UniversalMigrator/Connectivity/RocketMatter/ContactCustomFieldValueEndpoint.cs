/*
 * Lists the custom field values of one contact. The contact id is wrapped in a value request and
 * posted straight through ApiClient to a fixed path, not through the base endpoint's fragment
 * helpers.
 */
using System.Runtime.CompilerServices;
using JetBrains.Annotations;

namespace UniversalMigrator.Connectivity.RocketMatter;

[PublicAPI]
public class ContactCustomFieldValueEndpoint : Endpoint
{
	public async IAsyncEnumerable<CustomFieldValueJson> ListAsync(long ContactId, bool? ThrowOnException = null, [EnumeratorCancellation] CancellationToken Token = default)
	{
		ValueRequestJson<long> Request = new(ContactId);

		const string Path = "Get custom fields by contact";

		CustomFieldValueListResponseJson? List = await ApiClient.SendResponseAsync<CustomFieldValueListResponseJson>(HttpMethod.Post, Path, Request, ThrowOnException, Token).DefaultAwait();

		// A missing response or missing Data both reach EmptyIfNull as null.
		foreach (CustomFieldValueJson Item in (List?.Data).EmptyIfNull())
		{
			yield return Item;
		}
	}
}
