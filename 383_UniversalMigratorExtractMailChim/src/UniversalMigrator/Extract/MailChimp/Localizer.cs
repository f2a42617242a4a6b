using System;
using System.Collections.Generic;
using UniversalMigrator.Common.MailChimp.Agents;
using UniversalMigrator.Extract.MailChimp.Agents;

namespace UniversalMigrator.Extract.MailChimp;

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
		[typeof(BrowserAuthenticationAgent)] = "Browser Sign-In",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(ListAgent)] = "Audiences",
		[typeof(ListSegmentAgent)] = "Tags",
		[typeof(MemberAgent)] = "Subscribers",
		[typeof(NoteAgent)] = "Subscriber Notes",
	};
}
