/*
 * Lists contact categories with one GET to the category route and streams each item of the
 * wrapper's ContactTypes array; the null-conditional access passes null to EmptyIfNull rather than
 * throwing when the wrapper itself is null.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;
using System.Threading;
using System.Runtime.CompilerServices;

public class ContactCategoryEndpoint
	: Endpoint,
	IListEndpoint<ContactCategoryJson>
{
	public async IAsyncEnumerable<ContactCategoryJson> ListAsync(
		[EnumeratorCancellation]
		CancellationToken Token)
	{
		var Uri = AbsoluteUri(Routes.ContactCategory_Base);

		var ContactTypes = await ApiClient.GetUriAsync<ContactCategoryListJson>(Uri, Token)
			.DefaultAwait();

		foreach (var ContactCategory in (ContactTypes?.ContactTypes).EmptyIfNull())
		{
			yield return ContactCategory;
		}
	}
}
