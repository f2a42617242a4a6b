/*
 * Streams contact report items by walking every organization in the Orgs cache, reading each one's
 * contact report from the API, and yielding only the rows whose ContactId the Filter includes.
 */
using System.Runtime.ExceptionServices;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

#nullable enable
namespace UniversalMigrator.Extract.Tallerel.Agents;

/// <summary>
/// Queries for specific Contacts (not Persons)
/// </summary>
internal class ContactIdApiQuery_FromReport : ApiQuery<ContactReportItemJson>
{
	required public Filter_Ids<ContactPacket, long> Filter { protected get; init; }
	required public OrganizationApiCache Orgs { protected get; init; }

	protected override async IAsyncEnumerable<ContactReportItemJson> GetValuesAsync(
		ApiClient ApiClient ,
		[EnumeratorCancellation]
		System.Threading.CancellationToken Token )
	{
		var orgs = Orgs.Values;
		foreach ( var org in orgs )
		{
			// Threads is set to None so each organization's report is read without parallel
			// requests, and the Where filter is applied to the async stream as rows arrive.
			var enumerable = ( ApiClient
				.Contact.ReportAllAsync( org.Id ) with { Threads = AgentConcurrency.None } )
				.Where( x => Filter.Includes( x.ContactId ) );

			await foreach ( var item in enumerable.DefaultAwait() )
			{
				yield return item;
			}
		}
	}

	bool includes( ContactReportItemJson x )
	{
		return Filter.Includes( x.ContactId );
	}
}
