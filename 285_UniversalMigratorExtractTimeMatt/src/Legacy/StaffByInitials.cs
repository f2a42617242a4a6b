/*
 * Groups the cached staff records by their initials, reading them from the injected StaffCache.
 */
namespace UniversalMigrator.Extract.TimeMatters.Legacy;


internal class StaffByInitials : AsyncLookup<string, Staff>
{
	public required StaffCache Cache { protected get; init; }
	protected override string GetId(Staff Input) => Input.Initials;
	protected override IAsyncEnumerable<Staff> GetValuesAsync() => Cache;
}
