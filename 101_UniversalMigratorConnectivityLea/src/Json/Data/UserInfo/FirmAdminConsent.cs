/*
 * Immutable record of a firm's admin-consent state. TenantId and AdminConsentDomain are untyped
 * objects.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.UserInfo
{
	public record FirmAdminConsent : JsonRecord
	{
		public FirmAdminConsent() { }

		public bool Given
		{
			init;
			get;
		}

		public object TenantId
		{
			init;
			get;
		}

		public object AdminConsentDomain
		{
			init;
			get;
		}

		public bool RenewalRequired
		{
			init;
			get;
		}

		/// <summary>
		/// Adds nothing to the base display.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder);
		}
	}
}
