/*
 * Reads the same Task_Categories rows as TaskEntryCategory1ApiCache but deduplicates on
 * TaskCategory2_Id, keeping the first row for each second-level id.
 */
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public class TaskEntryCategory2ApiCache : ConfigurationCache<long, ConfigurationJsonTaskCategory>
{
    protected override IAsyncEnumerable<ConfigurationJsonTaskCategory> GetValuesAsync(ConfigurationJson Input)
         =>  Input.Task_Categories.EmptyIfNull().DistinctBy(x => x.TaskCategory2_Id).ToAsyncEnumerable();

    /// <summary>
    /// Keying on the deduplication field keeps every key unique.
    /// </summary>
    protected override long GetId(ConfigurationJsonTaskCategory Input) => Input.TaskCategory2_Id;
}
