/*
 * Record describing one case: its type, status, title, court details, referral fee and key dates,
 * plus an optional nested status object and a debugger label that shows the title.
 */
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Dordelio;

public record MatterJson
    : JsonBase
    , IHasId<string>
{
    public string CaseId { get; init; }
    public string CaseTypeId { get; init; }
    public string CaseStatusId { get; init; }
    public string CaseTitle { get; init; }
    public DateTimeOffset? CaseOpenDate { get; init; }
    public DateTimeOffset? DateOfIncident { get; init; }
    public DateTimeOffset? StatuteOfLimitations { get; init; }
    public DateTimeOffset? TrialDate { get; init; }
    public string CaseNumber { get; init; }
    public string CourtDepartment { get; init; }
    public string CourtName { get; init; }
    public string ReferralSourceId { get; init; }
    public decimal? ReferralSourceFee { get; init; }
    public string ReferralSourceFeeType { get; init; }
    /// <summary>
    /// Unlike the optional dates above, these two are non-nullable, so they always hold a value,
    /// which is the default DateTimeOffset if never set.
    /// </summary>
    public DateTimeOffset DateCreated { get; init; }
    public DateTimeOffset DateModified { get; init; }

    //https://api.dordelio.com/swagger/ui/index#!/012.CaseStatus/012.CaseStatus_GetByID
    public MatterStageJson? CaseStatus { get; init; }

    string IHasId<string>.Id { get { return this.CaseId; } }

    /// <summary>
    /// Keeps whatever the base debugger display builds and appends the case title to its data
    /// items.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.CaseTitle);
    }
}
