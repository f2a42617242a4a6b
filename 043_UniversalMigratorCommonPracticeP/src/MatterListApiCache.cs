/*
 * Gives the ListApiCache base its matter list entries by streaming ApiClient.Matters.ListAsync();
 * the participating-contact cache reads these matters.
 */
namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

using System.Collections.Generic;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class MatterListApiCache : ListApiCache<MatterListJson>
{

    protected override IAsyncEnumerable<MatterListJson> GetValuesAsync(ApiClient ApiClient)
        => ApiClient.Matters.ListAsync();

}
