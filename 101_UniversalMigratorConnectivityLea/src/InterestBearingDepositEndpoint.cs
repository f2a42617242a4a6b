/*
 * Fetches the interest-bearing deposit accounts and transactions for one matter and returns a
 * fresh record tagged with that matter id.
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



namespace UniversalMigrator.Connectivity.LeapDesktop
{
	public class InterestBearingDepositEndpoint : Endpoint, IInterestBearingDepositEndpoint
	{


		#region Public

		public async Task<InterestBearingDepositResponseJson?> GetAsync(string MatterId, CancellationToken Token = default)
		{
			const string CategorySearch = "accounting/matter(";
			const string CategoryOption = ")/interestbearingdeposit/";

			// For matter id "M1" the path is "accounting/matter(M1)/interestbearingdeposit/".
			var uri = AccountingUri($"{CategorySearch}{MatterId}{CategoryOption}");

			var response = await GetJsonAsync<InterestBearingDepositResponseJson?>(uri, Token);

			// A new record is built instead of copying the response, so the result is never null
			// even when the call yields null; only the two lists are carried over, and they are
			// null in that case.
			var ApiResult = new InterestBearingDepositResponseJson
						{
							MatterId = MatterId,
							InvestmentAccountList = response?.InvestmentAccountList,
							InvestmentTransactionList = response?.InvestmentTransactionList,
						};

			return ApiResult;
		}

		#endregion
	}
}
