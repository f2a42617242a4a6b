/*
 * Turns each text snippet into one snippet packet keyed by its id, with the abbreviation as
 * reference code and the expansion as description, converted from RTF where that works.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeSlips.Legacy;
using UniversalMigrator.Storage;
using RtfPipe;

namespace UniversalMigrator.Extract.TimeSlips.Agents;

internal class TextSnippetAgent : Agent<TextSnippet, Include_Any>
{
    public required Include_TextSnippet Include_TextSnippet { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TextSnippet Input, QueryExtractorInputContext InputContext)
    {
        var Id = $"{Input.Id}";

        // When snippet inclusion is off, the item yields no packet.
        if (Include_TextSnippet.IsEnabled())
        {
            var Description = Input.Expansion;
            // If the RTF conversion throws, the exception is swallowed and the raw expansion stays
            // as the description.
            try { Description = RtfConvert.ToText(Description); } catch { }

            yield return new Frame<TextSnippetPacket>()
            {
                Original =
                {
                    Id = Id,
                    ReferenceCode = Input.Abbreviation,
                    Description = Description,
                },
            }.Create();
        }
    }
}
