/*
 * Gives readable labels to the Needles extraction agents by overriding the output localizer's
 * dictionary factory, which keys each label by the agent's type.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Needles;

/// <summary>
/// Only the eight agent types listed here get a label from this dictionary, and each type appears
/// once.
/// </summary>
internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Returns a dictionary of friendly type names for the extraction agents.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() =>
		new Dictionary<Type, string>
		{
			{ typeof(Agents.CalendarEntryAgent), "Calendar Entries" },
			{ typeof(Agents.ContactAgent), "Contacts" },

			{ typeof(Agents.MatterAgent), "Cases, Matters and Matter Values" },

			{ typeof(Agents.MatterNoteAgent), "Matter Notes (both Notes and General Notes)" },

			{ typeof(Agents.MatterParticipatingContactAgent), "Matter Participating Contacts" },

			{ typeof(Agents.PracticeAreaAgent), "Practice Areas" },
			{ typeof(Agents.TaskEntryAgent), "Task Entries" },
			{ typeof(Agents.UserAgent), "Users" },
		};
}
