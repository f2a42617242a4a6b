/*
 * Gives the ListApiCache base its person list entries by streaming ApiClient.People.ListAsync()
 * straight through, with no filtering or reshaping.
 */
namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

using System.Collections.Generic;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class PersonListApiCache : ListApiCache<PersonListJson>
{

    protected override IAsyncEnumerable<PersonListJson> GetValuesAsync(ApiClient ApiClient)
        => ApiClient.People.ListAsync();

}
