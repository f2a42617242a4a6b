/*
 * Builds one practice-area packet for each distinct practice-area name found on the cached
 * matters. The name itself serves as both the packet's id and its subject, so no separate key is
 * needed.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

class PracticeAreaAgent : Agent<string, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }
    public required MatterCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        string Input,
        QueryExtractorInputContext InputContext)
    {
        if (Include_PracticeArea.IsEnabled(false))
        {
            yield return new Frame<PracticeAreaPacket>
            {
                Original =
                {
                    Id = Input,
                    Subject = Input,
                }
            }.Create();
        }
    }

    /// <summary>
    /// Blank names are dropped. Distinct uses default string equality, which is case-sensitive, so
    /// "Tax" and "tax" would produce two packets with different ids.
    /// </summary>
    protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
        => Cache.Values.Select(x => x.PracticeArea).WhereIsNotBlank().Distinct().ToAsyncEnumerable();
}
