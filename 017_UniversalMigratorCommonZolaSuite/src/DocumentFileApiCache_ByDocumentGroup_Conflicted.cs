/*
 * Picks one document file for each document group that has more than one file in the combined
 * document-file cache. Results are keyed by DocumentGroupId, and groups holding a single file are
 * left out.
 */
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;



public class DocumentFileApiCache_ByDocumentGroup_Conflicted
    : AsyncDictionary<long, DocumentFileJson>
{
    public required DocumentFileApiCache Cache { protected get; init; }


    protected override long GetId(DocumentFileJson Input)
    {
        return Input.DocumentGroupId;
    }

    protected override async IAsyncEnumerable<DocumentFileJson> GetValuesAsync()
    {
        // Groups are listed up front and only those with a Count over 1 are kept. In a group with
        // DocumentIds 7 and 9, the file with 9 is chosen; a tie on DocumentId goes to the longer
        // coalesced Version.
        var XX = this.Cache.SafeValues
            .GroupBy(x => x.DocumentGroupId)
                .Where(x => x.Count() > 1)
                    .ToList();

        foreach (var X in XX)
            yield return X
                //  SKIP CONFLICT AND GET MOST RECENT VERSION
                .OrderByDescending(x => x.DocumentGroupId)
                    .ThenByDescending(x => x.DocumentId)
                    .ThenByDescending(x => x.Version.Coalesce().Length)
                    .ThenBy(x => x.Version.Coalesce().Length)
                .ToList()
                .First();
    }
}
