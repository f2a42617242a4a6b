/*
 * Streams notes for every project key in the shared project cache, passing each note on as the
 * per-project stream delivers it.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class NoteApiQuery : ApiQuery<NoteJson> {
    public required ProjectIdApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<NoteJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) {
        // The next project's request starts only after the current project's notes are fully
        // enumerated.
        foreach (var Project in Cache.ByIds)
            await foreach (var Note in ApiClient.Note.ListAsync(Project.Key, Token).DefaultAwait())
                yield return Note;
    }
}
