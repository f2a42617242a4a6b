/*
 * Indexes the assignment records in EventEntryAssignedToUser_DocketAssignedTo_Cache by DocketId,
 * so each docket's assigned entries are fetched as one group.
 */
namespace UniversalMigrator.Extract.TrialWorks.Agents;
internal class EventEntryAssignedToUser_DocketAssignedTo_Cache_ByDocketId : System.Threading.Tasks.AsyncLookup<long, Legacy.EventEntryAssignedToUser_DocketAssignedTo>
{
	/// <summary>
	/// Must be set at construction; its records are the lookup's only input.
	/// </summary>
	public required EventEntryAssignedToUser_DocketAssignedTo_Cache Cache { protected get; init; }
	protected override IAsyncEnumerable<Legacy.EventEntryAssignedToUser_DocketAssignedTo> GetValuesAsync()
		=> Cache;
	protected override long GetId(Legacy.EventEntryAssignedToUser_DocketAssignedTo Input) => Input.DocketId;
}
