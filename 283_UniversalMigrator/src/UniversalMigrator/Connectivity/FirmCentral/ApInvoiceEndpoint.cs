/*
 * Fetches the AP invoice list from one fixed relative URL, unwraps it from a
 * CollectionResponseJson envelope and hands back the envelope's Collection.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading.Tasks;
namespace UniversalMigrator.Connectivity.FirmCentral
	{
	/// <summary>
	/// List of AP Invoices
	/// </summary>
	public class ApInvoiceEndpoint : Endpoint
		{
		/// <summary>
		/// List AP Invoices in the practice
		/// </summary>
		public async System.Threading.Tasks.Task<System.Nullable<System.Collections.Immutable.ImmutableArray<ApInvoiceJson>>> ListAsync(System.Threading.CancellationToken Token = default)
			{
			const string cRelativeUrl = "/v1/ap-invoices";

			UniversalMigrator.Connectivity.FirmCentral.CollectionResponseJson<ApInvoiceJson>? 
				Response = await this.ApiClient.GetJsonFromContactsAsync<UniversalMigrator.Connectivity.FirmCentral.CollectionResponseJson<ApInvoiceJson>>(cRelativeUrl, Token)
					.DefaultAwait();

			// A null response yields null rather than an empty array, so callers must check
			// HasValue before reading the invoices.
			return Response?.Collection;
			}
		}
	}
