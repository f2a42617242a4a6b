/*
 * Streams every table definition in the design-token table package as a lookup source, using a
 * single API request.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
internal class TableDetailsQuery : ApiQuery<Table>
{
	/// <summary>
	/// EnumeratorCancellation makes a token passed through WithCancellation reach the package
	/// request.
	/// </summary>
	protected override async IAsyncEnumerable<Table> GetValuesAsync(IApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		var tables = await ApiClient.DesignTokens.GetTablePackageAsync(Token);
		// A null package yields nothing instead of failing the enumeration.
		foreach (var table in tables.EmptyIfNull())
		{
			yield return table;
		}
	}
}
