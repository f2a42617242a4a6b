/*
 * Maps the numeric activity type codes used in JSON to the ActivityType enum and describes an
 * activity type record. ActivityTypes holds the known codes, lists them in All, and converts a
 * code to an enum value in Parse. ActivityTypeJson uses Parse to label its Type in the debugger
 * display.
 */
namespace UniversalMigrator.Connectivity.Obvano;

public static class ActivityTypes
{
    public const long Fee = 10;
    public const long Cost = 20;
    public const long Payment = 30;
    public const long TrustDeposit = 40;
    public const long TrustDisbursement = 41;
    public const long TrustToStatement = 42;
    public const long SetTrustBalance = 43;
    public const long RetainerDeposit = 50;
    public const long RetainerDisbursement = 51;
    public const long RetainerToStatement = 52;
    public const long LateCharge = 60;
    public const long WriteOff = 70;

    /// <summary>
    /// All lists the twelve constants in declaration order, so a new code must be added here and in
    /// Parse to appear in both.
    /// </summary>
    public static ImmutableArray<long> All { get; } =
    [
      Fee,
      Cost,
      Payment,
      TrustDeposit,
      TrustDisbursement,
      TrustToStatement,
      SetTrustBalance,
      RetainerDeposit,
      RetainerDisbursement,
      RetainerToStatement,
      LateCharge,
      WriteOff
    ];

    /// <summary>
    /// Null and any number that is not one of the constants fall to Unknown; for example, 43 gives
    /// SetTrustBalance and 44 gives Unknown.
    /// </summary>
    public static ActivityType Parse(long? Input)
        => Input switch
        {
            Fee => ActivityType.Fee,
            Cost => ActivityType.Cost,
            Payment => ActivityType.Payment,
            TrustDeposit => ActivityType.TrustDeposit,
            TrustDisbursement => ActivityType.TrustDisbursement,
            TrustToStatement => ActivityType.TrustToStatement,
            SetTrustBalance => ActivityType.SetTrustBalance,
            RetainerDeposit => ActivityType.RetainerDeposit,
            RetainerDisbursement => ActivityType.RetainerDisbursement,
            RetainerToStatement => ActivityType.RetainerToStatement,
            LateCharge => ActivityType.LateCharge,
            WriteOff => ActivityType.WriteOff,
            _ => ActivityType.Unknown,
        };
}

public record ActivityTypeJson : JsonBase<string>
{
    public long Type { get; init; }
    public string? Name { get; init; }

    /// <summary>
    /// The Type segment shows the parsed enum name rather than the raw number.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(ActivityTypes.Parse(Type))
        .Data.Add(Name);
}
