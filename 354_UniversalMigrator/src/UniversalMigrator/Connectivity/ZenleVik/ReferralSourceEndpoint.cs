/*
 * Referral sources reuse the inherited Endpoint operations, overriding only the base path.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class ReferralSourceEndpoint : Endpoint<long, ReferralSourceJson>
	{
		protected override string BaseUriFragment() => a.ay.yc();
	}
}
