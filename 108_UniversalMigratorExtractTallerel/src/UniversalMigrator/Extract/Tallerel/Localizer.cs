/*
 * Supplies the base OutputLocalizer with a map from agent types to display names read from the
 * localization resources. The base class calls this override, so it decides when the map is built
 * and how it is used.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.Tallerel
{
    /// <summary>
    /// Passed as the second type argument of MigrationEngine, which links these names to that
    /// engine's agents.
    /// </summary>
    internal class Localizer : OutputLocalizer
    {
        /// <summary>
        /// Only 13 of the agents that MigrationEngine invokes have a key here, so agents such as
        /// ContactCategoryAgent get no entry. An agent added to a phase needs its own line here
        /// too. A repeated key would overwrite the earlier entry.
        /// </summary>
        protected override IDictionary<System.Type, string> CreateFriendlyTypeNames()
            => new Dictionary<System.Type, string>
            {
                [typeof(Agents.ActivityExpenseEntryAgent)] = Resources.Localization.ExpenseEntries,
                [typeof(Agents.ActivityTimeEntryAgent)] = Resources.Localization.TimeEntries,
                [typeof(Agents.ActivityFeeEntryAgent)] = Resources.Localization.FeeEntries,
                [typeof(Agents.CalendarEntryAgent)] = Resources.Localization.CalendarEntries,
                [typeof(Agents.ContactAgent)] = Resources.Localization.Contacts,
                [typeof(Agents.InvoiceAgent)] = Resources.Localization.Invoices,
                [typeof(Agents.MatterAgent)] = Resources.Localization.Matters,
                [typeof(Agents.MatterNoteAgent)] = Resources.Localization.MatterNotes,
                [typeof(Agents.MatterParticipatingContactAgent)] = Resources.Localization.MatterParticipatingContacts,
                [typeof(Agents.MatterStageAgent)] = Resources.Localization.MatterStages,
                [typeof(Agents.PracticeAreaAgent)] = Resources.Localization.PracticeAreas,
                [typeof(Agents.TaskEntryDeadlineAgent)] = Resources.Localization.TaskEntrieDeadlines,
                [typeof(Agents.UserAgent_Organizations)] = Resources.Localization.Organizations,
            };
    }
}
