/*
 * Reads AP payments in two ways. GetAsync fetches one full payment by Id, while ListAsync fetches
 * summaries wrapped in a CollectionResponseJson and returns its Collection, or null when no
 * response was deserialized.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.FirmCentral;
namespace UniversalMigrator.Connectivity.FirmCentral
	{
	/// <summary>
	/// List of AP Payments
	/// </summary>
	public class ApPaymentEndpoint : Endpoint
		{
		public Task<ApPaymentJson> GetAsync(string Id, CancellationToken Token = default)
			{
			// The Id goes into the path as given, so an Id of 42 requests /v1/ap-payments/42.
			string RelativeUrl = $"/v1/ap-payments/{Id}";
			return 
				this.ApiClient.GetJsonFromContactsAsync<ApPaymentJson>(RelativeUrl, Token);
			}


		/// <summary>
		/// List AP Payments in the practice
		/// </summary>
		public async Task<System.Nullable<System.Collections.Immutable.ImmutableArray<ApPaymentSummaryJson>>> ListAsync(CancellationToken Token = default)
			{
			string cRelativeUrl = $"/v1/ap-payments";

			CollectionResponseJson<ApPaymentSummaryJson>? Response = 
				await this.ApiClient.GetJsonFromContactsAsync<CollectionResponseJson<ApPaymentSummaryJson>>(cRelativeUrl, Token)
					.DefaultAwait();

			return Response?.Collection;
			}
		}
	}
