/*
 * Streams the children of one container, typed as T, by letting a page walker fetch pages of that
 * container's items and yield them one by one; Container_Id and Container_Type are required and go
 * into every page call.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.IManageWork
{
	public record ContainerItemListQuery<T> : ConcurrentLibraryQuery<ContainerItemEndpoint>, IQueryList<T>
		where T : IHasId<string>
	{
		public required string Container_Id { get; init; }

		public required WsType Container_Type { get; init; }

		public IAsyncEnumerator<T> GetAsyncEnumerator(CancellationToken cancellationToken = default)
		{
			var walker = new ConcurrentPageWalker<string, T>
			{
				LookAhead = ApiDefaults.LookAhead_None,
				Threads = Threads,
				PageSize = PageSize,
				GetPageAsync = async Request =>
				{
					var request = Request.ToPageFilter();
					
					// T must carry a string id, and each page passes both the customer and
					// library.
					var containerItems = await Endpoint.GetChildrenAsync<T>(CustomerId, Library, Container_Type, Container_Id, request, Request.Token);

					return new()
					{
						Values = containerItems
					};
				},
			};

			return walker.AsItems(cancellationToken)
				.GetAsyncEnumerator(cancellationToken);
		}
	}
}
