/*
 * Converts an office into an office packet carrying an id from GetOfficeId and the office's
 * description. It yields nothing when the office include switch is disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal class OfficeAgent : Agent<Office, Include_Any>
{
    public required Include_Office Include_Office { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync
    (
        Office Input, 
        QueryExtractorInputContext InputContext
    )
    {
        // The id goes through GetOfficeId rather than using Input.Id as raw text.
        string packetId = GetOfficeId(Input.Id);

        if (!Include_Office.IsEnabled())
            yield break;

        Frame<OfficePacket> packet = new()
        {
            Original =
            {
                Id = packetId,
                Description = Input.Description,
            }
        };

        yield return packet.Create();
    }
}
