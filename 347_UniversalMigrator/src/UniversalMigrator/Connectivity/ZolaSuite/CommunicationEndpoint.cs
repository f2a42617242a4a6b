/*
 * Reads the communications of a matter page by page. ListAsync wraps the matter-specific PageAsync
 * in a ConcurrentPageWalker, which supplies the page numbers and sizes. The matter-specific
 * overload builds a fixed filter dictionary. The general PageAsync serializes any filter to JSON,
 * adds it to the query string with the page number and size, and unwraps the container's list.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Json;
using System.Net.Mime;
using System.Text.Json;
using UniversalMigrator.Connectivity.ZolaSuite;
using HtmlAgilityPack;
using static UniversalMigrator.Connectivity.ZolaSuite.a;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public class CommunicationEndpoint : Endpoint
{
	public ConcurrentPageWalker<CommunicationJson> ListAsync(long MatterId)
	{
		return new ConcurrentPageWalker<long, CommunicationJson>()
		{
			PageSize = GetPageSize(),
			GetPageAsync = async x =>
			{
				var ret = await PageAsync(MatterId, x.Page, x.PageSize);

				return new()
				{
					Values = ret
				};
			},
		};
	}

	public Task<ImmutableArray<CommunicationJson>> PageAsync(
		long MatterId,
		long PageIndex,
		long? PageSize = default)
	{
		// The matter id goes into the filter as a string, not as a number.
		Dictionary<string, object?> filter = new()
		{
			{en.bxb(), false},
			{en.bxc(), $"{MatterId}"},
			{en.bxd(), en.bxe()},
			{en.bxf(), null},
		};

		return PageAsync(
			filter,
			PageIndex,
			PageSize);
	}

	public async Task<ImmutableArray<CommunicationJson>> PageAsync(
		object Filter,
		long PageIndex,
		long? PageSize = default,
		CancellationToken Token = default)
	{
		// A missing page size defaults to 10. The zero-based PageIndex is sent one-based, so index
		// 0 requests page 1.
		PageSize ??= 10;

		string filter = ConfiguredJsonSerializers.Default.Serialize(Filter);
		string url = AbsoluteUriBuilder(en.bzb())
			.WithParameter((en.bzc(), $"{PageIndex + 1}"),
			               (en.bzd(), $"{PageSize}"),
			               (en.bze(), filter))
			.ToString();

		CommunicationContainerJson? container = await ApiClient.GetUriAsync<CommunicationContainerJson>(url, Token);

		// A null container or a null list returns an empty array, never null.
		return
			container?
				.CommList.EmptyIfNull()
				.Select(x => x)
				.ToImmutableArray() ??
			[];
	}
}
