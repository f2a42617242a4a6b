/*
 * Walks the document folder tree one level at a time, starting from the cached matter root
 * folders. Each level is yielded in full before the children of all its folders are listed
 * concurrently to form the next level.
 */
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Common.ZenleVik.Agents;

public class DocumentFolderApiCache :
    AsyncDictionary<long, DocumentFolderJson, DocumentFolderJson>.FromQuery<DocumentFolderApiQuery>;

public class DocumentFolderApiQuery : ApiQuery<long, DocumentFolderJson>
{
    public required MatterRootFolderApiCache Cache1 { protected get; init; }

    protected override async IAsyncEnumerable<DocumentFolderJson> GetValuesAsync(ApiClient ApiClient,
        [EnumeratorCancellation] CancellationToken Token)
    {
        // ToList snapshots the root folders; an empty cache skips the loop and yields nothing.
        var ValuesToDo = Cache1.SafeValues.ToList();

        while (ValuesToDo.IsNotEmpty())
        {
            foreach (var Value in ValuesToDo)
            {
                yield return Value;
            }

            // Replaces the current level with all children of its folders, ordered by descending
            // Id, so the loop ends once a level has no children.
            ValuesToDo = await ValuesToDo.ToAsyncEnumerable()
                .Select(x => ApiClient.FolderFolder(x.Id).ListAsync()).MergeAsync(() => AgentConcurrency.WebRequests)
                .OrderByDescending(x => x.Id)
                .ToListAsync(Token);
        }
    }
}
