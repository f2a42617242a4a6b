/*
 * Streams the top-level matter status entries from Matter_Statuses in the shared configuration;
 * MatterStatus2ApiCache reads their nested children.
 */
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public class MatterStatus1ApiCache : ConfigurationCache<long, ConfigurationJsonMatterStatus1>
{
    protected override IAsyncEnumerable<ConfigurationJsonMatterStatus1> GetValuesAsync(ConfigurationJson Input)
         =>  Input.Matter_Statuses.EmptyIfNull().ToAsyncEnumerable();
}
