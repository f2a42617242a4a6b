/*
 * Turns each cached company record into migration packets: its project types become practice-area
 * packets, and its lead sources become preset values of a referral-source custom field on matters.
 * GetItemsAsync supplies the records, and ConvertItemAsync yields zero or more packets for each
 * one. Each of the two sections is gated by its own include switch.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Honeybook.Caching;
using UniversalMigrator.Connectivity.Honeybook;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Honeybook.Agents;

/// <inheritdoc/>
internal class CompanyAgent : Agent<CompanyJson, Include_Any>
{
    /// <summary>
    /// Each switch gates one section of ConvertItemAsync on its own, so either section can run
    /// without the other.
    /// </summary>
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
    public required CompanyApiQuery Cache { protected get; init; }

    /// <inheritdoc/>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(CompanyJson Input, QueryExtractorInputContext InputContext)
    {
        // The property pattern skips the loop when Project_Types is null, so a company without
        // project types yields no practice areas.
        if (Include_PracticeArea.IsEnabled() && Input.Project_Types is { } ProjectTypes)
            foreach (var ProjectType in ProjectTypes)
            {
                var Model = new Frame<PracticeAreaPacket>
                {
                    Original =
                    {
                        Id = ProjectType.Id,
                        Subject = ProjectType.Label ?? Resources.UnknownValue,
                    },
                    Source =
                    {
                        Content = Serialize(ProjectType),
                        View_Url = GetViewUrl(ProjectType),
                    },
                };

                yield return Model.Create();
            }

        if (Include_MatterCustomFieldPreset.IsEnabled() && Input.Lead_Sources is { } LeadSources)
        {
            // Built only from two constants, not from the record, so every lead source in the loop
            // points at the same custom-field definition.
            var ReferralSourceId = Frame.AggregateId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Referral_Source);

            foreach (var LeadSource in LeadSources)
            {
                var Model = new Frame<CustomFieldPresetPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(LeadSource.Id, ReferralSourceId),
                        Subject = LeadSource.Label ?? Resources.UnknownValue,
                        CustomFieldDefinition =
                        {
                            Id = ReferralSourceId,
                        },
                    },
                };

                // Unlike the practice-area loop, which calls Create, this calls CreateIfValid, and
                // it sets no Source block.
                yield return Model.CreateIfValid();
            }
        }
    }

    /// <inheritdoc/>
    protected override IAsyncEnumerable<CompanyJson> GetItemsAsync(CancellationToken Token) => Cache;
}
