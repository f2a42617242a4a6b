using System.Text;
using OtpNet;

namespace UniversalMigrator.Connectivity.LeapDesktop;

/// <summary>
/// Time-based one-time codes of the service's sign-in, made from the shared secret with the
/// Otp.NET defaults (six digits every thirty seconds).
/// </summary>
internal class LeapTotpGenerator : TotpGenerator
{
	private Totp Totp { get; } = new(Encoding.UTF8.GetBytes(TotpSecrets.Leap));

	public override string Generate() => Totp.ComputeTotp();

	public override bool Verify(string totp, out long timeWindowUsed, VerificationWindow window)
		=> Totp.VerifyTotp(totp, out timeWindowUsed, window);
}
