namespace UniversalMigrator.Extract.GoldMine.Storage;

/// <summary>
/// The filters of the GoldMine caches. The caches import it whole; none of them calls a member of
/// it yet.
/// </summary>
internal static class FilterFactory
{
}
