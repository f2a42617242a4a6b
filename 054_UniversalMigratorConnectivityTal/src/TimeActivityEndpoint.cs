using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Tallerel;
/// <summary>
/// Reads time entry data for any project
/// </summary>
public class TimeActivityEndpoint : Endpoint
{
	#region Functions

	/// <summary>
	/// Returns the list of all <see cref="TimeEntryJson"/> objects associated with <paramref name="ProjectId"/>.
	/// </summary>
	public async Task<ImmutableArray<TimeEntryJson>> ListAsync(long ProjectId, CancellationToken Token = default)
		=> (await GetDataItemAsync<TimeEntryDataJson>($"/v3/action/time/listv2?ProjectId={ProjectId}", Token))?.Time ?? [];
	#endregion
}
