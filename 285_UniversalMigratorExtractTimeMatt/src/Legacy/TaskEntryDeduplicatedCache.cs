/*
 * Groups task entries from TaskEntryCache so that entries TaskEntryDuplicateComparer treats as
 * equal share one key.
 */
namespace UniversalMigrator.Extract.TimeMatters.Legacy;


internal class TaskEntryDeduplicatedCache : AsyncLookup<TaskEntry, TaskEntry>
{
	public required TaskEntryCache Cache { protected get; init; }
	/// <summary>
	/// Each entry is its own key, and the comparer decides which entries collapse together.
	/// </summary>
	protected override TaskEntry GetId(TaskEntry Input) => Input;
	protected override IEqualityComparer<TaskEntry> GetIdsComparer() => TaskEntryDuplicateComparer.Instance;
	protected override IEqualityComparer<TaskEntry> GetValuesComparer() => TaskEntryDuplicateComparer.Instance;
	protected override IAsyncEnumerable<TaskEntry> GetValuesAsync() => Cache;

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync();
	}
}
