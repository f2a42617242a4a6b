/*
 * Maps a nullable legacy payment status code to PaymentStatusKind; 2, null and any other unlisted
 * code give Unknown.
 */
namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal static class PaymentStatusKinds
{
    public static PaymentStatusKind Parse(long? Input) =>
        Input switch
        {
            0 => PaymentStatusKind.NotPayable,
            1 => PaymentStatusKind.Unpaid,
            3 => PaymentStatusKind.Paid,
            4 => PaymentStatusKind.Cancelled,
            _ => PaymentStatusKind.Unknown
        };
}
