/*
 * Streams the event type entries from Event_Types in the shared configuration, with EmptyIfNull
 * applied before the async conversion.
 */
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public class EventTypeApiCache : ConfigurationCache<long, ConfigurationJsonEventType>
{
    protected override IAsyncEnumerable<ConfigurationJsonEventType> GetValuesAsync(ConfigurationJson Input)
         =>  Input.Event_Types.EmptyIfNull().ToAsyncEnumerable();
}
