/*
 * Turns each text snippet record read from the LeanLaw query cache into a text snippet packet, but
 * only when the text snippet include flag is on; otherwise the record yields nothing. The packet
 * maps the id, short code and label, and keeps the whole serialized record as its source content.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LeanLaw;
using UniversalMigrator.Connectivity.LeanLaw;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeanLaw.Agents;

internal class TextSnippetAgent : Agent<TextSnippetJson, Include_Any>
{
    public required Include_TextSnippet Include_TextSnippet { protected get; init; }

    public required TextSnippetApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TextSnippetJson Input, QueryExtractorInputContext InputContext)
    {
        // A missing id becomes an empty string, so the packet id is never null.
        string id = Input.Id ?? "";

        if (FlagOptions.IsEnabled(Include_TextSnippet, false))
        {
            Frame<TextSnippetPacket> packet = new()
            {
                Original =
                {
                    Id = id,
                    ReferenceCode = Input.ShortCode.Coalesce(),
                    Description = Input.Label.Coalesce()
                },

                Source =
                {
                    Content = Serialize(Input)
                }
            };

            yield return packet.Create();
        }
    }

    protected override IAsyncEnumerable<TextSnippetJson> GetItemsAsync(CancellationToken Token) => Cache;
}
