/*
 * Legacy matter types and legacy practice areas both become practice-area packets, so the two
 * levels form one hierarchy. Matter types yield top-level entries, and legacy practice areas yield
 * children linked to their matter type. Each agent emits at most one packet per input, and only
 * when the practice-area include is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal class PracticeArea1Agent : Agent<Legacy.MatterType, Include_Any>
{
    /// <summary>
    /// The object initializer must set this switch, and nothing can replace it afterwards.
    /// </summary>
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.MatterType Input, QueryExtractorInputContext InputContext)
    {
        string Id = GetMatterTypeId(Input.Id);

        // When the switch is off the stream ends empty, so this matter type produces no packet.
        if (Include_PracticeArea.IsEnabled())
            yield return new Frame<PracticeAreaPacket>()
            {
                Original =
                {
                    Id = Id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                },
            }.Create();
    }
}

internal class PracticeArea2Agent : Agent<Legacy.PracticeArea, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.PracticeArea Input, QueryExtractorInputContext InputContext)
    {
        string Id = GetPracticeAreaId(Input.Id);

        if (Include_PracticeArea.IsEnabled())
            yield return new Frame<PracticeAreaPacket>()
            {
                Original =
                {
                    Id = Id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,

                    ParentPracticeArea =
                    {
                        Id = GetMatterTypeId(Input.MatterType),
                    },
                },
            }.Create();
    }
}
