using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Google;

namespace UniversalMigrator.Extract.GoogleDrive;

/// <summary>
/// Retrieves the Shared Drives that the signed-in account can see.
/// </summary>
internal class Return_Drives_FromMe_Agent : Return_Agent<Return_Drives_FromMe>
{
	/// <summary>
	/// Yields exactly one result whether the query succeeds or throws.
	/// </summary>
	protected override async IAsyncEnumerable<object> InvokeInternalAsync(ApiClient ApiClient, CancellationToken Token)
	{
		ImmutableArray<DriveJson>? Results = default;
		Exception? Exception = default;

		try
		{
			// Without domain admin access the listing holds only the drives the account is a
			// member of.
			Results = (await ApiClient.DriveQuery
				.GetQuery([ArgRequests.AllFields, ArgRequests.UseDomainAdminAccess(false)])
				.ToListAsync(Token)
				.DefaultAwait())
				.ToImmutableArray();
		}
		catch (Exception Where)
		{
			Exception = Where;
		}

		yield return new Return_Drives_FromMe_Results()
		{
			Success = Results,
			Error = Exception,
		};
	}
}
