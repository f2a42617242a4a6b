/*
 * Reads offices from the injected Cache and turns each one into an OfficePacket frame carrying its
 * id and subject.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Elite.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Elite.Agents;

internal class OfficeAgent : Agent<Office, Include_Any>
{
    public required Include_Office Include_Office { protected get; init; }

    public required OfficeCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Office Input, QueryExtractorInputContext InputContext)
    {
        string id = GetOfficeId(Input.Id);

        // The agent itself is declared with Include_Any, so the office switch is checked here for
        // each item; when it is disabled, the item yields nothing.
        if (Include_Office.IsEnabled())
        {
            yield return new Frame<OfficePacket>
            {
                Original =
                {
                    Id = id,
                    Subject = Input.Subject
                }
            }
            .Create();
        }
    }

    protected override IAsyncEnumerable<Office> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
