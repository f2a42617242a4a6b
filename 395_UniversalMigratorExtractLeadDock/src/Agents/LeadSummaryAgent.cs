/*
 * Maps each lead summary from the cache to one matter packet when the matter include is enabled.
 * The packet carries the client contact, the stage, the practice area and a status derived from
 * the stage flags. GetItemsAsync supplies the cache as the item source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeadDocket.Agents;

internal class LeadSummaryAgent : Agent<LeadSummaryJson, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }

    public required LeadSummaryApiCache Cache         { protected get; init; }
    public required MatterStage1ApiCache MatterStage1s { protected get; init; }
    public required MatterStage2ApiCache MatterStage2s { protected get; init; }
    public required PracticeAreaApiLookup_ByName        PracticeAreas { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(LeadSummaryJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        var matter_id = GetLeadId(Input.Id);

        if (IsEnabled(Include_Matter))
        {
            var client_contact_id = GetContactId(Input.ContactId);

            var matter_stage1 = MatterStage1s.ById.TryGetValue(Input.StatusId);
            var matter_stage2 = MatterStage2s.ById.TryGetValue(Input.SubStatusId);

            // The sub-status stage id wins over the status stage id; blank ids are removed before
            // Coalesce picks the first remaining.
            var matter_stage_id = new[]
            {
                GetMatterStage2Id(Input.SubStatusId),
                GetMatterStage1Id(Input.StatusId),
            }
            .WhereIsNotBlank()
            .Coalesce();

            // Takes the first practice area listed for the case type; with none, a null id goes to
            // GetPracticeAreaId.
            var practice_area_id = GetPracticeAreaId(PracticeAreas.ByIds[Input.CaseType].FirstOrDefault()?.Id);

            // Each flag takes the sub-status stage's value, else the status stage's, else false.
            var is_wanted =
                matter_stage2?.IsWanted ?? matter_stage1?.IsWanted ?? false
            ;

            var is_closed =
                matter_stage2?.IsClosed ?? matter_stage1?.IsClosed ?? false;

            var is_resolved =
                matter_stage2?.IsResolved ?? matter_stage1?.IsResolved ?? false;

            // Archived is the default, wanted makes it Active, and closed or resolved overrides
            // wanted: wanted and closed gives Archived, wanted alone gives Active, and no stage
            // found gives Archived.
            var matter_status = PacketStatus.Archived;

            if (is_wanted) matter_status = PacketStatus.Active;
            if (is_closed || is_resolved) matter_status = PacketStatus.Archived;

            // Description falls back to DESCRIPTION_NONE when the case type is null.
            yield return new Frame<MatterPacket>
            {
                Original =
                {
                    Status        = matter_status,
                    Id                  = matter_id,
                    Description         = Input.CaseType ?? DESCRIPTION_NONE,
                    ClientContact       = { Id = client_contact_id },
                    MatterStage         = { Id = matter_stage_id },
                    PracticeArea        = { Id = practice_area_id },
                },
                Source =
                {
                    Content             = SerializeToString(Input),
                    View_Url            = GetViewUrl(Input),
                }
            }
            .Create();
        }
    }

    protected override IAsyncEnumerable<LeadSummaryJson> GetItemsAsync(CancellationToken Token) => Cache;
}
