/*
 * Streams the top-level matter type entries from Matter_Types in the shared configuration;
 * MatterType2ApiCache reads their nested children.
 */
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public class MatterType1ApiCache : ConfigurationCache<long, ConfigurationJsonMatterType1>
{
    protected override IAsyncEnumerable<ConfigurationJsonMatterType1> GetValuesAsync(ConfigurationJson Input)
         =>  Input.Matter_Types.EmptyIfNull().ToAsyncEnumerable();
}
