/*
 * Flattens the Children of every Matter_Types entry into one sequence; the parent entries
 * themselves are not included, only their nested ones.
 */
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public class MatterType2ApiCache : ConfigurationCache<long, ConfigurationJsonMatterType2>
{
    protected override IAsyncEnumerable<ConfigurationJsonMatterType2> GetValuesAsync(ConfigurationJson Input)
         =>  Input.Matter_Types.EmptyIfNull().SelectMany(x => x.Children.EmptyIfNull()).ToAsyncEnumerable();
}
