using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ClioGrow.Agents;
using UniversalMigrator.Extract.ClioGrow.Agents;

namespace UniversalMigrator.Extract.ClioGrow;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what
	/// they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(SessionTokenAuthenticationAgent)] = "Session Token",
		[typeof(BotClickerAuthenticationAgent)] = "Browser Sign-In",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(StaticCustomFieldDefinitionAgent)] = "Custom Field Definitions (Built-In)",
		[typeof(ContactCategoryAgent)] = "Contact Categories",
		[typeof(PracticeAreaAgent)] = "Practice Areas",
		[typeof(CustomFieldPicklistOptionAgent_ReferralSource)] = "Referral Sources",
		[typeof(IntakeDocumentFileAgent)] = "Intake Documents",
		[typeof(SignableDocumentFileAgent)] = "Signable Documents",
	};
}
