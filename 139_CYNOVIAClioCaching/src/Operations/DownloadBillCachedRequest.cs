/*
 * Streams one bill's file straight from the web endpoint by id and optional format. The cached
 * endpoint and table go to the base class, but this request never reads or writes the table.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Caching.Operations
{
	public class DownloadBillCachedRequest : CachedRequest<long, BillJson, BillStorage>, IRequest<Stream>
	{
		protected long BillId { get; private set; }
		protected DownloadBillFormat? BillFormat { get; private set; }

		protected BillEndpoint BillEndpoint { get; private set; }

		public DownloadBillCachedRequest(
			long BillId,
			DownloadBillFormat? BillFormat,
			BillCachedEndpoint CachedEndpoint,
			BillEndpoint Endpoint,
			TableAccessor<long, BillJson, BillStorage> Table
			) : base(CachedEndpoint, Endpoint, Table)
		{
			this.BillId = BillId;
			this.BillFormat = BillFormat;
			this.BillEndpoint = Endpoint;
		}

		/// <summary>
		/// No caching happens here: each call goes to the web endpoint and forwards the
		/// cancellation token.
		/// </summary>
		public async Task<Stream> InvokeAsync(CancellationToken Token = default)
		{
			return await BillEndpoint.DownloadItem.As(BillId, BillFormat).AsStreamAsync(Token: Token);
		}
	}
}
