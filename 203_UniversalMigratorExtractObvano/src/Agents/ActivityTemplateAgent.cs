/*
 * Turns each activity code record into up to three packets, each gated by its own include flag. A
 * code typed Fee can become a time activity template and a code typed Cost an expense activity
 * template. A text snippet is built from every code, whatever its type, so a Fee code with both
 * matching flags on yields two packets. All packets share the record's Id, replace a missing Id,
 * Code or Description with "<MISSING>", and keep the serialized record as their source content.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Obvano;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Obvano.Agents;

/// <summary>
/// Each input item is converted independently, and the packets come out in a fixed order: template
/// first, then text snippet.
/// </summary>
internal class ActivityTemplateAgent : Agent<ActivityCodeJson, Include_Any>
{
    /// <summary>
    /// Each include flag is injected at construction and only read through FlagOptions.IsEnabled,
    /// so switching one off drops that packet kind without touching the others.
    /// </summary>
    public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }
    public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }
    public required Include_TextSnippet Include_TextSnippet { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityCodeJson Input, QueryExtractorInputContext InputContext)
    {
        var Id = Input.Id ?? "<MISSING>";
        // CodeType is a single parsed value, so at most one of the Fee and Cost branches below can
        // run for a given record.
        var CodeType = ActivityCodeTypes.Parse(Input.CodeType);

        if (FlagOptions.IsEnabled(Include_TimeActivityTemplate) && CodeType == ActivityCodeType.Fee)
        {
            var Packet = new Frame<TimeActivityTemplatePacket>
            {
                Original =
                {
                    Id = Id,
                    ReferenceCode = Input.Code ?? "<MISSING>",
                    Subject = Input.Description ?? "<MISSING>",
                    Created = { At = Input.Created },
                    Updated = { At = Input.Modified?.WithOffset() },
                },
                Source =
                {
                    Content = Serialize(Input),
                },
            }.Create();

            yield return Packet;
        }

        if (FlagOptions.IsEnabled(Include_ExpenseActivityTemplate) && CodeType == ActivityCodeType.Cost)
        {
            var Packet = new Frame<ExpenseActivityTemplatePacket>
            {
                Original =
                {
                    Id = Id,
                    ReferenceCode = Input.Code ?? "<MISSING>",
                    Subject = Input.Description ?? "<MISSING>",
                    Created = { At = Input.Created },
                    Updated = { At = Input.Modified?.WithOffset() },
                },
                Source =
                {
                    Content = Serialize(Input),
                },
            }.Create();

            yield return Packet;
        }

        // No code type check here, so every record yields a snippet when the flag is on, with the
        // description stored as Description rather than Subject.
        if (FlagOptions.IsEnabled(Include_TextSnippet))
        {
            var Packet = new Frame<TextSnippetPacket>
            {
                Original =
                {
                    Id = Id,
                    ReferenceCode = Input.Code ?? "<MISSING>",
                    Description = Input.Description ?? "<MISSING>",
                    Created = { At = Input.Created },
                    Updated = { At = Input.Modified?.WithOffset() },
                },
                Source =
                {
                    Content = Serialize(Input),
                },
            }.Create();

            yield return Packet;
        }
    }
}
