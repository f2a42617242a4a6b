/*
 * Lists captions by having a concurrent page walker fetch pages from the caption endpoint and
 * flatten them into one async stream, optionally narrowed by Locale.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.IManageWork
{
	public record CaptionListQuery : ConcurrentLibraryQuery<CaptionEndpoint>, IQueryList<CaptionJson>
	{
		public CaptionLocale? Locale { get; init; }

		public IAsyncEnumerator<CaptionJson> GetAsyncEnumerator(CancellationToken cancellationToken = default)
		{
			var walker = new ConcurrentPageWalker<(string, CaptionLocale), CaptionJson>
			{
				Threads = Threads,
				PageSize = PageSize,
				GetId = x => new(x.Id, x.Locale),
				GetPageAsync = async Request =>
				{
					var request = Request.ToPageFilter();

					// The query itself is handed to the endpoint, so the endpoint can read Locale
					// along with the page filter.
					var captions = await Endpoint.GetPageAsync(this, request, Request.Token);

					return new()
					{
						Values = captions
					};
				},
			};

			return walker.AsItems(cancellationToken)
				.GetAsyncEnumerator(cancellationToken);
		}
	}
}
