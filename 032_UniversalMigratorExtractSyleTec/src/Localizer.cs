/*
 * Maps agent types to display names for output, so UserAgent appears under the localized
 * ActiveDirectoryUsers string.
 */
using UniversalMigrator.Extract.SyleTec.Agents;
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.SyleTec
{
	internal class Localizer : OutputLocalizer
	{
		protected override IDictionary<Type, string> CreateFriendlyTypeNames()
		{
			return new Dictionary<Type, string>
			{
				{ typeof(UserAgent), Strings.ActiveDirectoryUsers }
			};
		}
	}
}
