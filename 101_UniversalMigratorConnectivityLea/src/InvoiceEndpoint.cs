/*
 * Reads one invoice and decodes its Base64-encoded XML items into a second map, and searches
 * invoices by their fully-paid flag. Fully-paid searches also take an update-time window.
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
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Invoices;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;
using UniversalMigrator.Data;
using Microsoft.Win32;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text;



namespace UniversalMigrator.Connectivity.LeapDesktop
{
	public class InvoiceEndpoint : Endpoint, IInvoiceEndpoint
	{



		#region Public

		public async Task<UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails.InvoiceDetailJson?> GetAsync(
			string InvoiceId, CancellationToken Token = default)
		{
			const string CategorySearch = "accounting/invoice/";

			var uri = AccountingUri($"{CategorySearch}{InvoiceId}");

			var ApiResult = await GetJsonAsync<UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails.InvoiceDetailJson?>(uri, Token);

			if (ApiResult != null)
			{
				//Decode base 64 encoded xml
				var DictDecoded = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

				// Decoding goes item by item, so one bad item does not stop the rest.
				foreach (var (Key, Value) in ApiResult.InvoiceXMLItems.EmptyIfNull())
				{
					try
					{
						// Each value is Base64-decoded to bytes and read as UTF-8 text. A value
						// that fails to decode is skipped and left out of the decoded map instead
						// of failing the call. Keys are case-insensitive, so keys that differ only
						// in case collapse, and the later one wins.
						var Data = Value.Coalesce();
						var Bytes = Base64Encoding.DecodeStringAsBytes(Data);
						var XmlString= Encoding.UTF8.GetString(Bytes);

						DictDecoded[Key] = XmlString;
					}
					catch (Exception E)
					{
						E.Ignore();
					}
				}

				// The `with` copy keeps the original encoded items and adds the decoded map beside
				// them.
				ApiResult = ApiResult with
				{
					InvoiceXMLItems_Decoded =
						DictDecoded.ToImmutableDictionary(
							StringComparer.InvariantCultureIgnoreCase)
				};

				return ApiResult;
			}

			return ApiResult;

		}

		public async Task<ImmutableArray<InvoiceJson>?> SearchAsync(bool FullyPaid, DateTimeOffset? FromDate,
			DateTimeOffset? TillDate,
			CancellationToken Token)
		{
			// The flag interpolates as "True" or "False". This path is built with InvoicesUri, not
			// AccountingUri.
			var uri = InvoicesUri($"accounting/invoice?filter[FullyPaid]={FullyPaid}");

			// The update-time window is added only for fully-paid searches; an unpaid search
			// ignores FromDate and TillDate. Bounds are sent as UTC to whole seconds, with the
			// lower bound inclusive and the upper bound exclusive.
			if (FullyPaid)
				uri +=
					$"&filter=(LastUpdatedDTS%20ge%20'{FromDate?.UtcDateTime:yyyy-MM-ddTHH:mm:ss}Z'%20AND%20LastUpdatedDTS%20lt%20'{TillDate?.UtcDateTime:yyyy-MM-ddTHH:mm:ss}Z')";

			var responce = await GetJsonAsync<ImmutableArray<InvoiceJson>?>(uri, Token);

			return responce;
		}

		#endregion
	}
}
