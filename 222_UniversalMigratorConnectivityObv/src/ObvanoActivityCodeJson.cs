/*
 * Maps numeric activity code types to the ActivityCodeType enum and describes an activity code
 * record. These numbers run from 1 to 10, unlike the tens-based codes in ActivityTypes, so the two
 * parsers are not interchangeable.
 */
namespace UniversalMigrator.Connectivity.Obvano;

public static class ActivityCodeTypes
{
    /// <summary>
    /// Null and any value outside 1 through 10 yield Unknown; for example, 7 gives RetainerDeposit.
    /// </summary>
    public static ActivityCodeType Parse(long? Input)
        => Input switch
        {
            1 => ActivityCodeType.Fee,
            2 => ActivityCodeType.Cost,
            3 => ActivityCodeType.Payment,
            4 => ActivityCodeType.TrustDeposit,
            5 => ActivityCodeType.TrustDisbursement,
            6 => ActivityCodeType.TrustToStatement,
            7 => ActivityCodeType.RetainerDeposit,
            8 => ActivityCodeType.RetainerDisbursement,
            9 => ActivityCodeType.RetainerToStatement,
            10 => ActivityCodeType.LateCharge,
            _ => ActivityCodeType.Unknown,
        };
}

public record ActivityCodeJson : JsonBase<string>
{
    public string? Code { get; init; }
    public long CodeType { get; init; }
    public long LogType { get; init; }
    public string? Description { get; init; }
    public decimal? Rate { get; init; }

    /// <summary>
    /// Created is read as Unix time in milliseconds through the converter, while Modified is a
    /// plain date.
    /// </summary>
    [JsonConverter(typeof(DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
    public DateTimeOffset? Created { get; init; }
    public DateOnly? Modified { get; init; }

    /// <summary>
    /// The Type segment shows the raw CodeType number, not a parsed enum.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(CodeType)
        .Data.AddNameValue(Code, Description);
}
