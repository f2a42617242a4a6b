using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;
using CsvHelper;

namespace UniversalMigrator.Extract.Worldox.Agents;

using Options = MissingDocumentCategory2AgentOptions;

/// <summary>
/// Synthesises <see cref="DocumentCategory2Csv"/> packets for
/// <c>(CODE1, CODE2)</c> pairs that appear in <c>WX_WDOX</c> but have no
/// matching row in <c>WX_BINDER2.DBF</c>.
/// </summary>
internal class MissingDocumentCategory2Agent : Agent<(string CODE1, string CODE2), Options>
{
    /// <summary>
    /// Its keys include parent-only pairs; the blank-CODE2 filter below drops those before the
    /// difference is taken.
    /// </summary>
    public required DocumentFileCsvTreeCache_ByDocumentCategory2Id Cache { protected get; init; }

    /// <summary>
    /// Holds only child categories that exist in the source, so a key found here needs no
    /// placeholder.
    /// </summary>
    public required DocumentCategory2CsvCacheById Existing { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync((string CODE1, string CODE2) Input,
        QueryExtractorInputContext InputContext)
    {
        // The same pair always yields the same id, so references from documents resolve to this
        // placeholder.
        var Id = GetDocumentCategoryId(Input.CODE1, Input.CODE2);

        // Marked deleted with a warning so the placeholder satisfies references without surfacing
        // as a live category.
        var Packet = new Frame<DocumentCategoryPacket>
        {
            Comment = FrameComments.Warning(MissingRecords.SynthesizedComment),

            Original =
            {
                Status = PacketStatus.Deleted,
                Id = Id,
                ReferenceCode = Id,

                Subject = Id,
                Description = Id,

                ParentDocumentCategory =
                {
                    Id = GetDocumentCategoryId(Input.CODE1)
                }
            }
        };

        yield return Packet.Create();
    }

    /// <returns>
    ///     <see cref="DocumentFileCsvTreeCache_ByDocumentCategory2Id"/> amalgamates parent
    ///     and child.
    ///     <see cref="DocumentCategory2CsvCacheById"/> is child only.
    ///     Difference is <see cref="MissingDocumentCategory2Agent"/>.
    ///     <see cref="DocumentFileCsvTreeCache_ByDocumentCategory2Id"/> will GroupBy for child.
    /// </returns>
    protected override IAsyncEnumerable<(string CODE1, string CODE2)> GetItemsAsync(CancellationToken Token)
        => Cache.ByIds.Where(x => x.Key.Document_Category2Id.IsNotBlank())
            .Where(x => !Existing.ByIds.Contains(x.Key))
            .Select(x => x.Key)
            .ToList()
            .ToAsyncEnumerable();
}
