using System.Dynamic;

namespace CYNOVIA.FenviRex;

/// <summary>
/// Time entries live under "rest/timeentries" and use long ids.
/// </summary>
public class TimeActivityEndpoint : Endpoint<TimeActivityRequest, long, TimeActivityJson>
{
    public override string Fragment => "rest/timeentries";
}

/// <summary>
/// The UTBMS links are strings, while every other link is a numeric id.
/// </summary>
public record TimeActivityForeignKeysJson : ForeignKeysJson
{
    public long? Task { get; init; }
    public long? QuickCode { get; init; }
    public long? CreatedBy { get; init; }
    public long? Owner { get; init; }
    public long? Action { get; init; }
    public long? Rate { get; init; }
    public long? PhoneRecord { get; init; }
    public string? UtbmsActivityCode { get; init; }
    public string? UtbmsTaskCode { get; init; }
    public string? UtbmsTimekeeperCode { get; init; }
}
