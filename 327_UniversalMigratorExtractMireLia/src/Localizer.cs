/*
 * Gives the output localizer a friendly display name for UserAgent; no other agent type gets an
 * entry here.
 */
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.MireLia;

internal class Localizer : OutputLocalizer
{
	protected override System.Collections.Generic.IDictionary<System.Type, string> CreateFriendlyTypeNames()
	{
		return new Dictionary<Type, string>
		{
			{
				typeof(global::UniversalMigrator.Extract.MireLia.Agents.UserAgent),
				a.an.ru()
			}
		};
	}
}
