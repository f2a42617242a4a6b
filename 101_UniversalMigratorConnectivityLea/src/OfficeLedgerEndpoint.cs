/*
 * Fetches the office ledger for one matter and stamps the result with the matter id it was
 * requested for.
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
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InterestBearingDeposit;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Invoices;
using UniversalMigrator.Data;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.OfficeLedger;



namespace UniversalMigrator.Connectivity.LeapDesktop
{
	public class OfficeLedgerEndpoint : Endpoint, IOfficeLedgerEndpoint
	{


		#region Public

		public async Task<OfficeLedgerResponseJson?> GetAsync(string MatterId, CancellationToken Token = default)
		{
			const string CategorySearch = "accounting/matter(";
			const string CategoryOption = ")/officeledger/";

			// For matter id "M1" the path is "accounting/matter(M1)/officeledger/".
			var uri = AccountingUri($"{CategorySearch}{MatterId}{CategoryOption}");

			var response = await GetJsonAsync<OfficeLedgerResponseJson?>(uri, Token);

			// Only a non-null response is copied with the matter id; a null response is returned
			// as null, unlike the interest-bearing deposit call, which always builds a record.
			if (response != null)
				response = response with { MatterId = MatterId };

			return response;
		}

		#endregion
	}
}
