/*
 * Indexes the parsed rows by the pair of Category 1 and Category 2 codes, so a child code is
 * always looked up under its parent code and never on its own.
 */
using System.Linq;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class DocumentCategory2CsvCacheById :
    AsyncLookup<(string Id1, string Id2), DocumentCategory2Csv>
{
    public required DocumentCategory2CsvCache Cache { protected get; init; }

    protected override IAsyncEnumerable<DocumentCategory2Csv> GetValuesAsync() => Cache.Values.ToAsyncEnumerable();
    protected override (string Id1, string Id2) GetId(DocumentCategory2Csv Input) => (Input.DocumentCategory1_Id, Input.DocumentCategory2_Id);
}
