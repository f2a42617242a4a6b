/*
 * Maps agent types to the user-facing names used in output, by overriding the OutputLocalizer
 * factory that builds this table.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.Fentenia.Agents;

namespace UniversalMigrator.Extract.Fentenia;

class Localizer : OutputLocalizer
{
    protected override IDictionary<Type, string> CreateFriendlyTypeNames()
    {
        // Only fourteen agents are named here. Agents the engine runs but that are absent from
        // this map, such as BillingCodeAgent, get no name from it. Labels may differ from class
        // names: MatterAgent shows as events.
        return new Dictionary<Type, string>
        {
            [typeof(ActivityExpenseEntryAgent)] = "Activity item expenses",
            [typeof(ActivityTimeEntryAgent)] = "Activity items",
            [typeof(CommunicationAgent)] = "Communications",
            [typeof(CommunicationRelatedDocumentFileAgent)] = "Communication document attachments",
            [typeof(ContactAgent)] = "Address book contacts",
            [typeof(NoteAgent)] = "Contact notes",
            [typeof(DocumentFileAgent)] = "Document files",
            [typeof(DocumentCategoryAgent)] = "Document folders",
            [typeof(InvoiceAgent)] = "Invoices",
            [typeof(MatterAgent)] = "Events (matters)",
            [typeof(CommunicationRelatedMatterAgent)] = "Event communications",
            [typeof(MatterParticipatingContactAgent)] = "Event participants",
            [typeof(PracticeAreaAgent)] = "Practice areas",
            [typeof(UserAgent)] = "Users"
        };
    }
}
