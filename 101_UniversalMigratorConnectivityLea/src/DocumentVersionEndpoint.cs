/*
 * Fetches the content package for one document, calling the API only when the given id parses as a
 * Guid.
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
using UniversalMigrator.Data;
using Microsoft.Win32;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Invoices;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.MatterSearch;


namespace UniversalMigrator.Connectivity.LeapDesktop
{
	public class DocumentVersionEndpoint : Endpoint, IDocumentVersionEndpoint
	{

		#region Public

		public async Task<ContentPackage> GetContentPackageAsync(string DocumentId)
		{

			var Package = new ContentPackage();

			// When the id text yields no Guid value, no request is made and the caller gets an
			// empty new ContentPackage rather than null.
			var DocId = DocumentId.Parse().AsGuid().TryGetValue();

			if (DocId.HasValue)
				Package = await ApiClient.ContentPackage.GetAsync(SyncDataType.Document, DocId.Value);

			return Package;

		}
		#endregion
	}
}
