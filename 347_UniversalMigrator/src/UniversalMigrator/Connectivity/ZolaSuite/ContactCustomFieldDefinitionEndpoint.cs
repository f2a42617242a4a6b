/*
 * Lists contact custom-field screens with one GET, reading the body as a bare JSON array rather
 * than a wrapper object; a null result is replaced by an empty array, so enumeration then yields
 * nothing.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.ZolaSuite;
using System.Collections.Immutable;
using System.Threading;

public class ContactCustomFieldDefinitionEndpoint
	: Endpoint,
	IListEndpoint<ContactCustomScreenJson>
{
	public async IAsyncEnumerable<ContactCustomScreenJson> ListAsync(
		[EnumeratorCancellation]
		CancellationToken Token)
	{
		var Uri = AbsoluteUri(Routes.ContactCustomFieldDefinition_Base);

		var Response = await ApiClient.GetUriAsync<ImmutableArray<ContactCustomScreenJson>?>(Uri, Token)
			.DefaultAwait();

		foreach (var Screen in Response ?? ImmutableArray<ContactCustomScreenJson>.Empty)
		{
			yield return Screen;
		}
	}
}
