/*
 * Turns each UTBMS activity row into an activity tag frame, but only when the activity tag include
 * is enabled. The frame's subject comes from the lexicon subjects stored for the activity's id,
 * after blank ones are removed and the rest are coalesced. Its created and updated times are
 * shifted from UTC into the target time zone.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

internal class UtbmsActivityAgent
    : Agent<UtbmsActivity, Include_Any>
{
    public required Include_ActivityTag Include_ActivityTag
    {
        protected get;
        init;
    }

    public required UtbmsActivityLexiconCache Lexicons
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        UtbmsActivity Input,
        QueryExtractorInputContext InputContext)
    {
        var tagId = GetUtbmsActivityId(Input.Id);
        // When this include is disabled, the iterator ends without yielding, so the activity
        // produces no output.
        if (Include_ActivityTag.IsEnabled())
        {
            // Lexicons are looked up by the activity's own id; blank subjects are filtered out
            // before coalescing so they cannot become the tag's subject.
            var subject = Lexicons.ByIds[Input.Id]
                .Select(x => x.Subject)
                .WhereIsNotBlank()
                .Coalesce();

            yield return new Frame<ActivityTagPacket>
            {
                Original = {
                    Id = tagId,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = subject,
                    Created = {
                        At = (Input.Created_At_Utc)
                            .FromUtcToTimeZone(TargetTimeZone.Value)
                    },
                    Updated = {
                        At = (Input.Updated_At_Utc)
                            .FromUtcToTimeZone(TargetTimeZone.Value)
                    },
                }
            }
                .Create();
        }
    }
}
