/*
 * Flattens the Children of every Matter_Statuses entry into one sequence, so two parents with
 * three and two children yield five entries.
 */
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public class MatterStatus2ApiCache : ConfigurationCache<long, ConfigurationJsonMatterStatus2>
{
    protected override IAsyncEnumerable<ConfigurationJsonMatterStatus2> GetValuesAsync(ConfigurationJson Input)
         =>  Input.Matter_Statuses.EmptyIfNull().SelectMany(x => x.Children.EmptyIfNull()).ToAsyncEnumerable();
}
