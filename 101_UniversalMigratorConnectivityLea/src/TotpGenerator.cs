/*
 * Abstract contract to generate time-based one-time codes and verify them within an OtpNet window.
 */
using OtpNet;

namespace UniversalMigrator.Connectivity.LeapDesktop;

internal abstract class TotpGenerator
{
	public abstract string Generate();
	public abstract bool Verify(string totp, out long timeWindowUsed, VerificationWindow window);
}
