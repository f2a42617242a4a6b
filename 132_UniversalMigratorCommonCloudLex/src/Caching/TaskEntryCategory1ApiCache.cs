/*
 * Builds the first-level task category cache from Task_Categories rows, deduplicated on
 * TaskCategory1_Id so only the first row per id is kept.
 */
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public class TaskEntryCategory1ApiCache : ConfigurationCache<long, ConfigurationJsonTaskCategory>
{
    protected override IAsyncEnumerable<ConfigurationJsonTaskCategory> GetValuesAsync(ConfigurationJson Input)
         =>  Input.Task_Categories.EmptyIfNull().DistinctBy(x => x.TaskCategory1_Id).ToAsyncEnumerable();

    /// <summary>
    /// The key matches the deduplication field, so every key is unique.
    /// </summary>
    protected override long GetId(ConfigurationJsonTaskCategory Input) => Input.TaskCategory1_Id;
}
