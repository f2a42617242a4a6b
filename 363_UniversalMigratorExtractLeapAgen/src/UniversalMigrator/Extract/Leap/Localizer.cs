using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.Leap.Agents;

namespace UniversalMigrator.Extract.Leap;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what
	/// they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(UserAuthenticationAgent)] = "User Account",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(ContactAgent)] = "Cards and Persons",
		[typeof(MatterOriginatingUserAgent)] = "Matter Originating Attorneys",
		[typeof(DocumentFileAgent)] = "Documents",
	};
}
