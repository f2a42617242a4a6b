/*
 * Entry point for bill downloads. It keeps the bill-specific cached endpoint and endpoint beside
 * the base members, so ById can pass them, together with the shared table, to each new
 * DownloadBillCachedRequest.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations
{
	public class DownloadBillCachedOperation : CachedOperation<long, BillJson, BillStorage>
	{
		protected BillCachedEndpoint BillCachedEndpoint { get; private set; }
		protected BillEndpoint BillEndpoint { get; private set; }

		public DownloadBillCachedOperation(
			BillCachedEndpoint CachedEndpoint,
			BillEndpoint Endpoint,
			TableAccessor<long, BillJson, BillStorage> Table
			) : base(CachedEndpoint, Endpoint, Table)
		{
			this.BillCachedEndpoint = CachedEndpoint;
			this.BillEndpoint = Endpoint;
		}
		
		/// <summary>
		/// A null format is passed through to the request unchanged.
		/// </summary>
		public DownloadBillCachedRequest ById(long BillId, DownloadBillFormat? BillFormat = null)
		{
			return new(BillId, BillFormat, BillCachedEndpoint, BillEndpoint, Table);
		}
	}
}
