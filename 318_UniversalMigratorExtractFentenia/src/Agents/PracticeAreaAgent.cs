/*
 * Emits one practice area packet per input row when the practice area include flag is enabled, and
 * nothing otherwise. The subject is looked up in a lexicon cache keyed by the row's id.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

internal class PracticeAreaAgent : Agent<PracticeArea, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }
    public required PracticeAreaLexiconCache PracticeAreas { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input, QueryExtractorInputContext InputContext)
    {

        var item_id = $"{Input.Id}";

        if (Include_PracticeArea.IsEnabled())
        {
            // Blank subjects from the cache entries are dropped before Coalesce reduces the
            // remaining ones to the single subject stored on the packet.
            var item_subject = PracticeAreas.ByIds[Input.Id].Select(x => x.Subject).WhereIsNotBlank().Coalesce();

            var result = new Frame<PracticeAreaPacket>();

            result.Original.Id = item_id;
            result.Original.DisplayOrder = Input.Position;

            result.Original.Subject = item_subject;

            result.Original.Created.At = Input.Created_At_Utc.FromUtcToTimeZone(await TargetTimeZone);
            result.Original.Updated.At = Input.Updated_At_Utc.FromUtcToTimeZone(await TargetTimeZone);

            yield return result.Create();
        }

    }
}
