/*
 * Maps four agent types to the display names used in output, each with the prefix "ND -".
 */
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.PeltaVik;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Only these four agents get friendly names; the other agents the engine invokes are not
	/// listed.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() =>
		new Dictionary<Type, string>
		{
			{ typeof(Agents.ClientMatterAgent), "ND - Clients" },
			{ typeof(Agents.DocumentFileAgent), "ND - Documents" },
			{ typeof(Agents.DocumentCategoryAgent), "ND - Document Categories" },
			{ typeof(Agents.UserAgent), "ND - Users" },
		};
}
