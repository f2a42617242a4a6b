/*
 * Fetches each task entry item whose id appears either in the task entry list cache or as a task
 * id on a cached activity.
 */
using UniversalMigrator.Connectivity.MerusCase;

using System.Collections.Immutable;

namespace UniversalMigrator.Common.MerusCase.Caching;
using static ApiCacheHelper;

public class TaskEntryItemApiCache : DictionaryApiCache<long, TaskEntryItemJson>
{
    /// <summary>
    /// Both source caches are required at construction.
    /// </summary>
    public required TaskEntryListApiCache Cache1
    {
        protected get;
        init;
    }
    public required ActivityListApiCache Cache2
    {
        protected get;
        init;
    }
    
    protected override IAsyncEnumerable<TaskEntryItemJson> GetValuesAsync(ApiClient ApiClient)
    {
        // For example, ids {5,3} together with activity task ids {3, null, 7} give {7,5,3}, so
        // each task is requested only once.
        return GetItemsAsync(Cache1.SafeIds
                                   .Concat(Cache2.SafeValues.Select(X => X.Task_Id).WhereIsNotNull())
                                   .Distinct()
                                   .OrderDescending()
                                   .ToImmutableArray(), 
                             x => ApiClient.TaskEntryItem.SafeGetAsync(x));
    }
}
