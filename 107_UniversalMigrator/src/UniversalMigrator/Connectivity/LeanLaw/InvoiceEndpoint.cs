/*
 * Lists invoices with one unpaged request to the Invoices path, reading the reply as
 * ResponseJson1.
 */
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Immutable;
using System.Web;
using System.Net.Http;
using System.Net.Http.Json;
using UniversalMigrator.Extensions;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.LeanLaw
{
	public class InvoiceEndpoint : Endpoint<InvoiceJson>, IListAsyncArray<InvoiceJson>
	{

		/// <summary>
		/// ResponseJson1 binds the reply's Invoices property to its Invoices array.
		/// </summary>
		public Task<ImmutableArray<InvoiceJson>> ListAsync(CancellationToken Token)
			=> GetListAsync<ResponseJson1, InvoiceJson>(Quotes.Invoices, null, Token);

	}

}
