/*
 * Converts each legacy matter into migration packets. Items are read from the injected matter
 * cache, and the special problem code cache supplies each matter's subject. For every matter, one
 * include switch gates a single matter frame. A second switch independently gates participant
 * frames that link the supervisor and two co-counsel users to that matter.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Selrelin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Selrelin.Agents;

internal class MatterAgent : Agent<Matter, Include_Any>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
    {
        // Both the matter frame and every participant frame use this string id, so the participant
        // rows point back to the matter.
        var matterId = $"{Input.Id}";

        if (Include_Matter.IsEnabled())
        {
            // If the special problem code is found, its Subject becomes a one-element array;
            // otherwise the array is empty. Blank values are then filtered out and the rest
            // reduced by Coalesce.
            var subject = (SpecialProblemCodes!.ById.TryGetValue(Input.SpecialProblemCodeId) is { Subject: var s } ? new[] { s } : Array.Empty<string>()).WhereIsNotBlank().Coalesce();

            // The matter stage falls back to MatterStageNames.Default when the legacy stage id is
            // null.
            var frameMatter = new Frame<MatterPacket>()
            {
                Original =
                {
                    Id = matterId,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = subject,
                    Description = Input.Description,
                    Date_Closed = Input.Closed_At,
                    Date_Opened = Input.Opened_At,
                    ClientContact = { Id = $"{Input.Client_Id}" },
                    MatterStage = { Id = Input.MatterStageId ?? MatterStageNames.Default },
                    PracticeArea = { Id = Input.ProblemCodeId },
                    Created = { At = Input.Created_At },
                    Updated = { At = Input.Updated_At }
                }
            }.Create();
            yield return frameMatter;
        }

        // The supervisor takes the responsible role with no order, and the two co-counsel share
        // the assisting role, ordered 1 and 2.
        if (Include_MatterParticipatingContact.IsEnabled())
        {
            (bool IsEnabled, string ValueId, string ValueType, string Value, long? Order)[] people = [(true, $"{Input.SupervisorUserId}", MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.ResponsibleAttorney, null),
                    (true, $"{Input.CoCounsel1UserId}", MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.AssistingAttorney, 1),
                    (true, $"{Input.CoCounsel2UserId}", MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.AssistingAttorney, 2)];

            foreach ((bool IsEnabled, string ValueId, string ValueType, string Value, long? Order) in people)
            {
                if (!IsEnabled)
                {
                    continue;
                }

                // The id joins matter id, role and order. For matter 42, the supervisor's id uses
                // an empty order text, while the co-counsel ids use "1" and "2", which keeps all
                // three distinct.
                var frame = new Frame<MatterParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(matterId, Value, $"{Order}"),
                        Matter = { Id = matterId },
                        Participant =
                        {
                            Type = ValueType,
                            Id = ValueId,
                            Role = Value
                        },
                    }
                }.CreateIfValid();

                yield return frame;
            }
        }
    }

    /// <summary>
    /// Matters are streamed straight from the injected cache.
    /// </summary>
    protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token)
    {
        return Cache!;
    }

    public required Include_Matter Include_Matter { protected get; init; }

    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    public required SpecialProblemCodeCache SpecialProblemCodes { protected get; init; }

    public required MatterCache Cache { protected get; init; }

}
