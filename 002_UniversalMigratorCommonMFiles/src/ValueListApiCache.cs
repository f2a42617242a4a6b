/*
 * Async dictionary of value lists with long keys, filled by ValueListApiQuery.
 */
using UniversalMigrator.Connectivity.MFiles;

namespace UniversalMigrator.Common.MFiles
{
    public class ValueListApiCache :
        AsyncDictionary<long, ValueListJson, ValueListJson>.FromQuery<ValueListApiQuery>;
}
