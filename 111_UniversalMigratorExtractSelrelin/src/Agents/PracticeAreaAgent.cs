/*
 * Emits one practice area frame for each option in the injected ProblemCodeCache, which
 * GetItemsAsync returns in place of a query.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Selrelin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Selrelin.Agents;

/// <summary>
/// Extracts <see cref="ProblemCodeCache"/> options into <see cref="PracticeAreaPacket"/> frames.
/// </summary>
internal class PracticeAreaAgent : Agent<PicklistOption, Include_PracticeArea>
{
    public required ProblemCodeCache Cache { protected get; init; }

    /// <inheritdoc/>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(PicklistOption Input, QueryExtractorInputContext InputContext)
    {
        // The option id is used as both the packet id and the reference code. When it is null, the
        // packet id comes from Frame.RandomId(), but ReferenceCode stays null.
        yield return new Frame<PracticeAreaPacket>
        {
            Original =
            {
                Id = Input.Id ?? Frame.RandomId(),
                ReferenceCode = Input.Id,
                Subject = Input.Subject,
            },
        }.Create();
    }
    
    /// <inheritdoc/>
    protected override IAsyncEnumerable<PicklistOption> GetItemsAsync(CancellationToken Token) => Cache;
}
