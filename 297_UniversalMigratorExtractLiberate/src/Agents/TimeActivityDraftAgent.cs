/*
 * Converts a legacy unbilled time draft into a TimeActivityPacket, first reading the draft's most
 * recent stage to decide whether to emit it and with which status. Its matter parent comes from
 * the draft's own matter code or, failing that, from a matter cached by client code and accounting
 * id.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Storage;
using Packet = UniversalMigrator.Storage.Packet;

namespace UniversalMigrator.Extract.Liberate.Agents;

internal class TimeActivityDraftAgent : Agent<TimeActivityDraft, Include_Any>
{
    public required Include_TimeActivity_Unbilled Include_TimeActivity_Unbilled { protected get; init; }
    public required TimeActivityDraftStageCache_ByTimeActivityDraftId Stages { protected get; init; }
    public required MatterCache_ByClientAccountingId Matters { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivityDraft Input, QueryExtractorInputContext InputContext)
	{
        var Id = GetTimeActivityDraftId(Input.Id);

        var Status = PacketStatus.Active;
        var Include = true;

        // Only the latest stage by date counts: a Deleted stage followed by a later Posted one
        // drops the draft, and with no stages the null result matches no case, so the draft stays
        // Active.
        switch (Stages.ByIds[Input.Id].OrderByDescending(x => x.Date).FirstOrDefault()?.Status)
        {
            case TimeActivityDraftStatus.Posted:
                Include = false;
                break;

            case TimeActivityDraftStatus.Deleted:
                Status = PacketStatus.Deleted;
                break;
        }

        if (Include && FlagOptions.IsEnabled(Include_TimeActivity_Unbilled))
        {
            // A miss yields null, and the null-conditional below then passes a null reference
            // code.
            var Matter = Matters.ById!.TryGetValue((Input.ClientCode, Input.ClientMatterAccountingId), null);

            // Candidates are tried in order, so the draft's own matter code wins over the cached
            // matter.
            var (MatterSubjectArea, MatterSubjectId) = PolymorphicIds.FirstValidOrBlank(
            [
                (GetMatterId(Input.MatterCode), MigrationDbContextTables.MatterPacket),
                (GetMatterId(Matter?.ReferenceCode), MigrationDbContextTables.MatterPacket),
            ]);

            // Every kind other than NonChargeable counts as billable.
            var IsBillable = Input.Kind != TimeActivityDraftKind.NonChargeable;

            yield return new Frame<TimeActivityPacket>()
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    Description = Input.Description,
                    Date = Input.Date,
                    Duration = Input.Duration,
                    HourlyRate = Input.Rate,
                    IsBillable = IsBillable,
                    Total = { Override = Input.Total },
                    Parent = PolymorphicIds.From(MatterSubjectArea, MatterSubjectId),
                    User = { Id = GetFeeEarnerId(Input.FeeEarnerId) },
                },
            }.Create();
        }
    }
}
