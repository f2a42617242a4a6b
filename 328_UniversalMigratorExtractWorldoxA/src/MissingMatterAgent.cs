/*
 * Creates placeholder matter packets for (CODE1, CODE2) pairs that Used1 holds but Existing lacks.
 * GetItemsAsync builds the deduplicated list of pairs to fill in. ConvertItemAsync turns each pair
 * into one packet that carries the synthesized-record warning and Deleted status.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;
using CsvHelper;

namespace UniversalMigrator.Extract.Worldox.Agents;

using Options = MissingMatterAgentOptions;

/// <summary>
/// Synthesises <see cref="MatterCsv"/> packets for (CODE1, CODE2) pairs that appear
/// in <c>WX_WDOX</c> but have no matching row in <c>WX_MATTER.DBF</c>.
/// </summary>
internal class MissingMatterAgent : Agent<(string CODE1, string CODE2), Options>
{
    // Used1 = the pairs that appear in WX_WDOX.
    public required DocumentFileCsvTreeCache_ByClientIdByMatterId Used1 { protected get; init; }

    public required MatterCsvCache_ByClientIdByMatterId Existing { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync((string CODE1, string CODE2) Input,
        QueryExtractorInputContext InputContext)
    {
        // GetMatterId builds the id from both codes, while the reference code, subject and
        // description all repeat CODE2 and the client link takes CODE1 as is.
        var Packet = new Frame<MatterPacket>
        {
            Comment = FrameComments.Warning(MissingRecords.SynthesizedComment),

            Original =
            {
                Status = PacketStatus.Deleted,
                Id = GetMatterId(Input.CODE1, Input.CODE2),
                ReferenceCode = Input.CODE2,

                Subject = Input.CODE2,
                Description = Input.CODE2,

                ClientContact =
                {
                    Id = Input.CODE1
                }
            }
        };

        yield return Packet.Create();
    }

    protected override IAsyncEnumerable<(string CODE1, string CODE2)> GetItemsAsync(CancellationToken Token)
    {
        HashSet<(string CODE1, string CODE2)> Candidates = new();

        // MatterCsvCache_ByClientIdByMatterId is child only; difference is this agent.
        foreach (var Item in Used1.ByIds.Select(x => x.Key))
        {
            Candidates.Add(Item);
        }

        // ToList runs the filter once, when this method is called; for example, Used1 pairs (A,1),
        // (A,2) and (B,"") with Existing holding (A,1) yield only (A,2).
        return Candidates
            .Where(x => !Existing.ByIds.Contains(x) && x.CODE2.IsNotBlank())
            .ToList()
            .ToAsyncEnumerable();
    }
}
