/*
 * Supplies the readable names that output uses for agent types, by overriding
 * CreateFriendlyTypeNames with a fixed map from agent type to label.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.Docketwise.Agents;

namespace UniversalMigrator.Extract.Docketwise
{

	internal class Localizer
		: OutputLocalizer
	{
		/// <summary>
		/// Only the twelve agents listed here get a label; other agents run by the engine, such as
		/// CalendarEntryAgent, have no entry in this map.
		/// </summary>
		protected override IDictionary<Type, string> CreateFriendlyTypeNames()
		{
			return new Dictionary<Type, string>()
			{
				// Agents.
				[typeof(ContactAgent)] = "Contacts",
				[typeof(ContactNoteAgent)] = "Contact notes",
				[typeof(ContactPhoneAddressAgent)] = "Contact phone addresses",
				[typeof(ContactPostalAddressAgent)] = "Contact postal addresses",
				[typeof(ContactRelationshipAgent)] = "Contact relationships",
				[typeof(DocumentFileAgent)] = "Document files",
				[typeof(MatterAgent)] = "Matters",
				[typeof(MatterNoteAgent)] = "Matter notes",
				[typeof(NoteCategoryAgent)] = "Note Categories",
				[typeof(PracticeAreaAgent)] = "Practice areas",
				[typeof(TaskEntryAgent)] = "Task entries",
				[typeof(UserAgent)] = "Users",
			};
		}
	}

}
