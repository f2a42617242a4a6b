/*
 * Supplies the friendly names used for simulation agent types in output. Each listed agent type
 * maps to its own class name, so output shows, for example, "ContactAgent" for the contact agent.
 * The CreateFriendlyTypeNames override builds this mapping, and its list decides which agent types
 * get an entry.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Inject.Simulation.Agents;

namespace UniversalMigrator.Inject.Simulation
{
    /// <summary>
    /// The names are the agent types' own Name values, so renaming an agent class changes what
    /// output shows for it, and a new agent type gets a name here only once it is added to the
    /// list.
    /// </summary>
    internal class Localizer : OutputLocalizer
    {
        /// <summary>
        /// Builds the map with ToDictionary keyed by the type itself, so each type may appear only
        /// once. Listing a type twice makes ToDictionary throw ArgumentException when the map is
        /// built. Type.Name gives the simple name without a namespace, so
        /// typeof(TagRelatedMatterAgent) maps to "TagRelatedMatterAgent". A generic agent type
        /// would get a name carrying its arity suffix, a backtick and a number. The order of the
        /// array does not matter for lookups.
        /// </summary>
        protected override IDictionary<Type, string> CreateFriendlyTypeNames()
            =>
            (
                new[]
                {
                    typeof(UserAgent),
                    typeof(PracticeAreaAgent),
                    typeof(TagAgent),
                    typeof(TaskEntryCategoryAgent),
                    typeof(CalendarEntryCategoryAgent),
                    typeof(DocumentCategoryAgent),
                    typeof(CustomFieldDefinitionAgent),
                    typeof(TimeActivityTemplateAgent),
                    typeof(ExpenseActivityTemplateAgent),
                    typeof(FeeActivityTemplateAgent),
                    typeof(ActivityTagAgent),
                    typeof(FinancialAccountAgent),
                    typeof(ContactAgent),
                    typeof(CustomFieldGroupAgent),
                    typeof(CustomFieldDefinitionPicklistOptionAgent),
                    typeof(TagRelatedContactAgent),
                    typeof(TagRelatedMatterAgent),
                    typeof(ContactRelatedContactAgent),
                    typeof(CustomFieldGroupParticipatingCustomFieldDefinitionAgent),
                    typeof(MatterAgent),
                    typeof(ContactNoteAgent),
                    typeof(CalendarEntryAgent),
                    typeof(CommunicationAgent),
                    typeof(MatterNoteAgent),
                    typeof(MatterParticipatingUserAgent),
                    typeof(TaskEntryAgent),
                    typeof(TextSnippetUserAgent),
                    typeof(InvoiceAgent),
                    typeof(TimeActivityAgent),
                    typeof(ExpenseActivityAgent),
                    typeof(FeeActivityAgent),
                    typeof(DamageAgent),
                    typeof(TaskEntryAssignedToContactAgent),
                    typeof(TaskEntryAssignedToUserAgent),
                    typeof(TaskEntryRelatedMatterAgent),
                    typeof(TaskEntryRelatedTaskEntryCategoryAgent),
                    typeof(ArInvoiceRelatedMatterAgent),
                    typeof(DocumentFolderAgent),
                    typeof(DocumentFileAgent),
                    typeof(ContactCustomFieldValueAgent),
                    typeof(MatterCustomFieldValueAgent),
                    typeof(DocumentFileCustomFieldValueAgent),
                    typeof(DocumentFileNoteAgent),
                    typeof(DocumentFolderNoteAgent),
                    typeof(CommunicationRelatedDocumentFileAgent),
                    typeof(CommunicationRelatedMatterAgent),
                    typeof(CommunicationParticipatingContactAgent),
                    typeof(CommunicationParticipatingUserAgent),
                    typeof(CalendarEntryRelatedCalendarEntryCategoryAgent),
                    typeof(CalendarEntryRelatedMatterAgent),
                    typeof(CalendarEntryParticipatingContactAgent),
                    typeof(CalendarEntryParticipatingUserAgent),
                    typeof(ContactEmailAddressAgent),
                    typeof(ContactWebAddressAgent),
                    typeof(ContactPostalAddressAgent),
                    typeof(ContactMessengerAddressAgent),
                    typeof(ContactPhoneNumberAgent),
                    typeof(MatterParticipatingContactAgent),
                    typeof(GlActivityAgent)
                }
            )
            .ToDictionary(x => x, x => x.Name);
    }
}
