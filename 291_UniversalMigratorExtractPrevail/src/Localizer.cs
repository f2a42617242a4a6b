/*
 * Supplies readable names for extraction agents: the override maps each agent's Type to its text
 * in the Strings resources.
 */
using UniversalMigrator.Extract.Prevail.Agents;

namespace UniversalMigrator.Extract.Prevail;

class Localizer : OutputLocalizer
{
    /// <summary>
    /// The dictionary is built anew on each call. Keys match exact Type objects, so a subclass's
    /// type does not find its base's entry. The indexer initializer sets values, so listing a type
    /// twice keeps the last string and does not throw.
    /// </summary>
    protected override IDictionary<Type, string> CreateFriendlyTypeNames()
        => new Dictionary<Type, string>
        {
            [typeof(LedgerAgent)] = Strings.LedgerAgent,
            [typeof(CalendarEntryAgent)] = Strings.CalendarEntryAgent,
            [typeof(ContactAgent)] = Strings.ContactAgent,
            [typeof(ContactExtraAddressAgent)] = Strings.ContactExtraAddressAgent,
            [typeof(StaticDataAgent)] = Strings.StaticDataAgent,
            [typeof(CustomFieldDefinitionAgent)] = Strings.CustomFieldDefinitionAgent,
            [typeof(HistoryAttachmentAgent)] = Strings.HistoryAttachmentAgent,
            [typeof(MatterAgent)] = Strings.MatterAgent,
            [typeof(MatterParticipatingContactAgent)] = Strings.MatterParticipatingContactAgent,
            [typeof(NoteAgent)] = Strings.NoteAgent,
            [typeof(PracticeAreaAgent)] = Strings.PracticeAreaAgent,
            [typeof(TaskEntryAgent)] = Strings.TaskEntryAgent,
            [typeof(UserAgent)] = Strings.UserAgent
        };
}
