/*
 * Gives output localization a friendly display name for UserAgent, the only type mapped here.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.MatterSphere.Agents;
using static System.String;

namespace UniversalMigrator.Extract.MatterSphere
{
	internal class Localizer : OutputLocalizer
	{
		protected override IDictionary<Type, String> CreateFriendlyTypeNames() => new Dictionary<Type, String>
		{
			[typeof(UserAgent)] = UserAgent.GetFriendlyName()
		};
	}
}
