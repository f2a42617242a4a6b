/*
 * Lists a project's flat-fee entries from the fees activity data, or returns an empty array when
 * no data item comes back.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

public class FeeActivityEndpoint : Endpoint
{
	public async Task<ImmutableArray<FlatFeeEntryJson>> ListAsync(
		long ProjectId, CancellationToken Token = default) =>
		(await
			GetDataItemAsync<FlatFeeEntryDataJson>(
				$"projects/{ProjectId}/activities/fees",
				Token)
				.DefaultAwait())
				?.FlatFees
		?? [];
}
