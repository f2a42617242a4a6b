/*
 * Handles matters in two ways: it obtains a matter's content package by first subscribing to the
 * matter and then fetching the package with that subscription result, and it runs a text search
 * over matters.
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
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Invoices;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.MatterSearch;
using UniversalMigrator.Data;
using Microsoft.Win32;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Auth;


namespace UniversalMigrator.Connectivity.LeapDesktop
{
	public class MatterEndpoint : Endpoint, IMatterEndpoint
	{


		#region Public

		public async Task<ContentPackage> GetContentPackageAsync(string MatterId)
		{

			// A new request id is made for each call. The subscription must finish first, because
			// its result is an input to the package fetch.
			var RequestId = Guid.NewGuid();

			var RequestResult = await ApiClient.SubscriptionService.SubscribeMatterNoDocs(ApiClient.GetAccessToken(), RequestId, MatterId);

			var package = await ApiClient.ContentPackage.GetAsync(RequestResult, SyncDataType.MatterPackage, MatterId);

			return package;

		}

		public async Task<ImmutableArray<MatterSearchResultJson>?> SearchAsync(string Query, CancellationToken Token = default)
		{

			// Escaping keeps characters such as spaces or "&" from breaking the query; "a&b" is
			// sent as "a%26b".
			var uri = DocumentsUri($"matters/search?q=" + Uri.EscapeDataString(Query));

			// The request is built with authentication and a JSON Accept header, then passed to
			// the GetJsonAsync overload that takes a prepared request rather than a URI.
			var requestMessage = ApiClient
						.AuthenticatedBuilder
						.HttpGet()
						.Uri(uri)
						.AcceptJson();

			var Responce = await GetJsonAsync<ImmutableArray<MatterSearchResultJson>?>(requestMessage, Token);

			return Responce;

		}



		#endregion
	}



}
