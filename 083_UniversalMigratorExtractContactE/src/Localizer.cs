/*
 * Supplies a display name from StringTable for ContactAgent in output. The mapping holds only that
 * one agent type.
 */
using System;
using App;
using UniversalMigrator.Extract.ContactEase.Agents;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.ContactEase
{
	class Localizer : OutputLocalizer
	{
	#region Methods

		protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
		{
			[typeof(ContactAgent)] = StringTable.LoadText013()
		};

	#endregion
	}
}
