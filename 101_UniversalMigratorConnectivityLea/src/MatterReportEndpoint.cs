/*
 * Reads one page of matter reporting data, keyed by a row version number, from the reporting API.
 * The method is virtual so a derived endpoint can replace how the page is fetched.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Net.Http.Headers;
using System.Numerics;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using UniversalMigrator.Auth;
using UniversalMigrator.Connectivity.LeapDesktop.Domain;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CostRecoveryDetails;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CostRecoverySearch;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.GlobalCostRecovery;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InterestBearingDeposit;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Invoices;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.MatterSearch;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.OfficeLedger;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.PowerBi;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.SearchMatters;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.StaffMembers;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.StaffRoles;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Options;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Packages.ContentPackageGet;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Packages.ContentPackagePost;
using UniversalMigrator.Data;
using RequestResult = UniversalMigrator.Connectivity.LeapDesktop.RequestResult;


namespace UniversalMigrator.Connectivity.LeapDesktop
{
	public class MatterReportEndpoint : Endpoint, IMatterReportEndpoint
	{



		#region Public

		public virtual async Task<RowVersionResponseJson?> GetPageAsync(long LastRowVersion, CancellationToken Token = default)
		{

			// The row version becomes the last path segment; 0 gives "matter/0".
			var Uri = ReportingUri($"matter/{LastRowVersion}");

			// Besides authentication, this request carries a host header whose value is the
			// reporting key of ApiClient's shard environment, which the URI alone does not supply.
			var RequestResult = ApiClient
				.AuthenticatedBuilder
				.HttpGet()
				.Uri(Uri)
				.MessageHeaders([("X-LEAP-Host", ApiClient.ShardEnviroment.Host_Reporting_Key)])
				;

			var ApiResult = await GetJsonAsync<RowVersionResponseJson>(RequestResult, Token);

			return ApiResult;

		}

		#endregion
	}
}
