/*
 * Supplies display names for extraction agents by pairing each agent type with a text from the
 * Strings resources, for the output localizer base to use.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.Alvonix.Agents;

namespace UniversalMigrator.Extract.Alvonix
{
    /// <summary>
    /// Localizer is the second type argument of MigrationEngine, which ties these names to the
    /// engine that runs the agents.
    /// </summary>
    internal class Localizer : OutputLocalizer
    {
        /// <summary>
        /// The map covers only some of the agents the engine invokes: DocumentFileAgent_ForMatter
        /// and StaticDataAgent, for example, have no entry. The dictionary initializer calls Add,
        /// so listing an agent type twice would throw ArgumentException when the map is built.
        /// </summary>
        protected override IDictionary<Type, string> CreateFriendlyTypeNames()
            => new Dictionary<Type, string>
            {
                { typeof(CalendarEntryAgent), Strings.AgentName_CalendarEntry },
                { typeof(CalendarEntryContactAgent), Strings.AgentName_CalendarEntryContact },
                { typeof(CalendarEntryRelatedMatterAgent), Strings.AgentName_CalendarEntryRelatedMatter },
                { typeof(ContactAddressAgent), Strings.AgentName_ContactAddress },
                { typeof(ContactAgent), Strings.AgentName_Contact },
                { typeof(ContactCustomFieldDefinition_ExtraFields_Agent), Strings.AgentName_ContactCustomFieldDefinition_ExtraFields },
                { typeof(ContactNoteAgent), Strings.AgentName_ContactNote },
                { typeof(ContactRelatedContactAgent), Strings.AgentName_ContactRelatedContact },
                { typeof(MatterAgent), Strings.AgentName_Matter },
                { typeof(MatterNoteAgent), Strings.AgentName_MatterNote },
                { typeof(MatterParticipatingContactAgent), Strings.AgentName_MatterParticipatingContact },
                { typeof(PracticeAreaAgent), Strings.AgentName_PracticeArea },
                { typeof(TaskEntry_ForContact_Agent), Strings.AgentName_TaskEntry_ForContact },
                { typeof(TaskEntry_ForMatter_Agent), Strings.AgentName_TaskEntry_ForMatter },
                { typeof(UserAgent), Strings.AgentName_User },
            };
    }
}
