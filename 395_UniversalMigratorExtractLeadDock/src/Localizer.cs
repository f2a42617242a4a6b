/*
 * Supplies display names for three agent types by mapping each type to a string from the user
 * interface resources, overriding OutputLocalizer's dictionary factory.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Common.LeadDocket.Agents;
using UniversalMigrator.Extract.LeadDocket.Agents;

namespace UniversalMigrator.Extract.LeadDocket
{
	class Localizer : OutputLocalizer
	{
		protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>()
		{
			[typeof(ApiClientAuthenticationAgent)] = UserInterface.Properties.Resources.ApiClientAuthenticationAgent,
			[typeof(ApiClientInfoAgent)] = UserInterface.Properties.Resources.ApiClientInfoAgent,
			[typeof(UserAgent)] = UserInterface.Properties.Resources.UserAgent,
		};
	}
} 
