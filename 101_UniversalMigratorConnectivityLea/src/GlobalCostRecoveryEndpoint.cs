/*
 * Reads cost recovery data from the accounting API, either one record's detail by id or a page of
 * records filtered by creation time. Both methods build a relative path with AccountingUri and
 * hand it to the inherited GetJsonAsync, which deserializes the JSON body into the requested type.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Net.Http.Headers;
using System.Numerics;
using System.Xml.Schema;
using System.Xml.Serialization;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.SearchMatters;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.StaffMembers;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.StaffRoles;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Options;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Packages.ContentPackageGet;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Packages.ContentPackagePost;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.GlobalCostRecovery;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CostRecoveryDetails;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CostRecoverySearch;
using UniversalMigrator.Data;



namespace UniversalMigrator.Connectivity.LeapDesktop
{
	public class GlobalCostRecoveryEndpoint : Endpoint, IGlobalCostRecoveryEndpoint
	{


		#region Public

		public async Task<CostRecoveryDetailJson?> GetAsync(string CostRecoveryId, CancellationToken Token = default)
		{
			const string CategorySearch = "accounting/costrecovery/";
			const string CategoryOption = "/detail";

			// The id goes into the path as given; for id "abc" the path is
			// "accounting/costrecovery/abc/detail".
			var uri = AccountingUri($"{CategorySearch}{CostRecoveryId}{CategoryOption}");

			var ApiResutl = await GetJsonAsync<CostRecoveryDetailResponseJson>(uri, Token);

			// Unwraps the record from the response wrapper; a null response yields null.
			return (ApiResutl?.CostRecovery);

		}

		/// <summary>
		/// Fetches the cost recoveries created from the first instant, inclusive, up to the second
		/// instant, exclusive. A record stamped exactly on a boundary therefore falls into exactly
		/// one of two adjacent pages.
		/// </summary>
		public async Task<ImmutableArray<GlobalCostRecoveryJson>?> GetPageAsync(DateTimeOffset FromDate,
			DateTimeOffset TillDate, CancellationToken Token)
		{

			// Converting to UTC before formatting with a literal "Z" keeps the filter instant
			// correct; 10:00 at +02:00 is sent as 08:00:00Z.
			var from = FromDate.UtcDateTime;
			var till = TillDate.UtcDateTime;

			// The "%20" sequences are encoded spaces inside the filter expression. The format
			// keeps whole seconds only, so fractional seconds in either bound are dropped before
			// the request is sent.
			var uri = AccountingUri(
					$"accounting/costrecovery?filter=(createdDTS%20ge%20'{from:yyyy-MM-ddTHH:mm:ss}Z'%20and%20createdDTS%20lt%20'{till:yyyy-MM-ddTHH:mm:ss}Z')");

			var response = await GetJsonAsync<ImmutableArray<GlobalCostRecoveryJson>?>(uri, Token);

			return response;
		}

		#endregion
	}

}
