/*
 * Lists the notes of every cached person, running one list request per person concurrently up to
 * the web request limit and merging the results into a single stream.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Common.ZenleVik.Agents;

public class PersonNoteApiQuery : ApiQuery<long, NoteJson>
{
    public required PersonApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<NoteJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
    {
        return Cache.SafeValues.Select(x => ApiClient.PersonNote(x.Id).ListAsync()).MergeAsync(() => AgentConcurrency.WebRequests);
    }
}
