/*
 * Subject texts for Gl activity packets: fixed ones are their member names in sentence case, and
 * unapplied-funds subjects can add what they regard.
 */
using static System.StringExtensions_NullAndEmpty;
namespace UniversalMigrator.Storage;

public static class GlActivityPacketSubjects
{
	public static string UnappliedFunds_RE_Payment(string PaymentId) => UnappliedFunds(Re + PaymentId);
	public static string UnappliedFunds(string Regarding = null)
	{
		string s = UnappliedFunds_1;
		// A blank Regarding gives the bare UnappliedFunds_1 text; otherwise Hyphen and Regarding
		// follow it, as with Re plus a payment id.
		if (Regarding.IsNotBlank())
			s += Hyphen + Regarding;
		return s;
	}

	public static string TrustAccountBalance { get; } = nameof(TrustAccountBalance).SentenceCase();

    public static string TemporaryDeposit { get; } = nameof(TemporaryDeposit).SentenceCase();

    public static string OpeningBalance { get; } = nameof(OpeningBalance).SentenceCase();

    /// <summary>
    /// The subject of the line that reverses a refunded part of a payment.
    /// </summary>
    public static string ReverseFina { get; } = nameof(ReverseFina).SentenceCase();
}
