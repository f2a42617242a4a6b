/*
 * Streams matter report items for every organization in the Orgs cache, keeping only rows whose Id
 * the CSV-based Filter includes and tagging each kept row with the organization it was read under.
 */
using System.Runtime.ExceptionServices;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

#nullable enable
namespace UniversalMigrator.Extract.Tallerel.Agents;

/// <summary>
/// Query to get one or more Matters from the universe of every matter from every org in the account.
/// </summary>
internal class ProjectIdApiQuery_FromReport : ApiQuery<ProjectReportItemJson>
{
	required public Filter_Ids_FromCsv<MatterPacket> Filter { protected get; init; }
	required public OrganizationApiCache Orgs { protected get; init; }

	protected override async IAsyncEnumerable<ProjectReportItemJson> GetValuesAsync(
		ApiClient ApiClient ,
	    [EnumeratorCancellation]
		System.Threading.CancellationToken Token )
	{
		var orgs = Orgs.Values;
		foreach ( var org in orgs )
		{
			// The numeric Id is interpolated into a string before the check because IsIdIncluded
			// is called with text ids here.
			var enumerable = ( ApiClient
				.Matter.ReportAllAsync( org.Id ) with { Threads = AgentConcurrency.None } )
				.Where( x => Filter.IsIdIncluded( $"{x.Id}" ) );

			await foreach ( var item in enumerable.DefaultAwait() )
			{
				// The `with` expression yields a copy of the row whose OrgId is set to the
				// organization being iterated.
				yield return item with { OrgId = org.Id };
			}
		}
	}

	bool includes( ProjectReportItemJson x )
	{
		return Filter.IsIdIncluded( $"{x.Id}" );
	}
}
