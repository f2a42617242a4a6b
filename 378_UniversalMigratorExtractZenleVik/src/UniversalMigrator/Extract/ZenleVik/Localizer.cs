/*
 * Gives the output its display names for agent types by overriding CreateFriendlyTypeNames with a
 * fixed map from each agent's Type to its label.
 */
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Extract.ZenleVik.Agents;

namespace UniversalMigrator.Extract.ZenleVik;

/// <summary>
/// The map is built with indexer assignments, so listing the same type twice keeps the later label
/// instead of throwing; every call builds a new dictionary.
/// </summary>
internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what they
	/// read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(AccessTokenAuthenticationAgent)] = "Access Token",
		[typeof(RefreshTokenAuthenticationAgent)] = "Refresh Token",
		[typeof(BrowserAuthenticationAgent)] = "Browser Sign-In",
		[typeof(ApiClientInfoAgent)] = "API Client Information",
		[typeof(FirmAgent)] = "Firm",
		[typeof(ReferralSourceAgent)] = "Referral Sources",
		[typeof(ContactAgent_Person)] = "Contacts (People)",
		[typeof(ContactAgent_Company)] = "Contacts (Companies)",
		[typeof(ContactAgent_Lead)] = "Leads",
		[typeof(ContactNoteAgent_Person)] = "Contact Notes (People)",
		[typeof(ContactNoteAgent_Company)] = "Contact Notes (Companies)",
		[typeof(PhoneCommunicationAgent)] = "Phone Calls",
		[typeof(TimeActivityAgent)] = "Time and Fee Activities",
	};
}
