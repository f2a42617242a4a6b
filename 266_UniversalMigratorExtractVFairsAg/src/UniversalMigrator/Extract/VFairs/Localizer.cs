using System;
using System.Collections.Generic;
using UniversalMigrator.Common.VFairs.Agents;
using UniversalMigrator.Extract.VFairs.Agents;

namespace UniversalMigrator.Extract.VFairs;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what
	/// they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(AccessTokenAuthenticationAgent)] = "Access Token",
		[typeof(UserAuthenticationAgent)] = "User Credentials",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(EventCategoryAgent)] = "Session Categories",
		[typeof(EventAgent)] = "Sessions",
		[typeof(BoothDetailAgent)] = "Booths",
		[typeof(ContactSummaryAgent)] = "Attendees",
		[typeof(ContactDetailAgent)] = "Attendee Details",
	};
}
