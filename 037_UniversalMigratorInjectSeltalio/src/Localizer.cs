/*
 * Gives the output localizer a map from Seltalio agent types to the short display labels used for
 * them.
 */
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.Seltalio.Agents;

namespace UniversalMigrator.Inject.Seltalio;

internal class Localizer : OutputLocalizer
{
    /// <summary>
    /// Builds a new dictionary on every call. Types are the keys, so listing the same type twice
    /// would make the collection initializer throw ArgumentException from Dictionary.Add.
    /// </summary>
    protected override IDictionary<Type, string> CreateFriendlyTypeNames()
    {
        // Only the types listed here get a label from this map. Some agents the engine invokes,
        // such as DescribeAllTypesAgent, CalendarEntryCategoryAgent, MatterParticipatingUserAgent,
        // TaskEntryRelatedContactAgent and the two agents whose names begin with Dangerous, have
        // no entry.
        return new Dictionary<Type, string>
        {
            { typeof(ApiClientAuthenticationAgent), "API Client Authentication" },
            { typeof(AccessTokenAuthenticationAgent), "Access Token Authentication" },
            { typeof(BrowserAuthenticationAgent), "Browser Authentication" },
            { typeof(UserAuthenticationAgent), "User Authentication" },
            { typeof(ApiClientInfoAgent), "API Client Info" },
            { typeof(CalendarEntryAgent), "Calendar Entry" },
            { typeof(CalendarEntryParticipatingContactAgent), "Calendar Entry Part. Con" },
            { typeof(CalendarEntryParticipatingUserAgent), "Calendar Entry Part. Usr" },
            { typeof(CalendarEntryRelatedContactAgent), "Calendar Entry Rel. Con" },
            { typeof(CalendarEntryRelatedMatterAgent), "Calendar Entry Rel. Mtr" },
            { typeof(CommunicationAgent), "Communication" },
            { typeof(CommunicationParticipatingContactAgent), "Communication Part. Con" },
            { typeof(CommunicationParticipatingUserAgent), "Communication Part. Usr" },
            { typeof(ContactAgent), "Contact" },
            { typeof(ContactCustomFieldValueAgent), "Contact CF Value" },
            { typeof(ContactNoteAgent), "Contact Note" },
            { typeof(CustomFieldDefinitionAgent), "CF Definition" },
            { typeof(ExpenseActivityAgent), "Expense Activity" },
            { typeof(InvoiceAgent), "Invoice" },
            { typeof(MatterAgent), "Matter" },
            { typeof(MatterCustomFieldValueAgent), "Matter CF Value" },
            { typeof(MatterNoteAgent), "Matter Note" },
            { typeof(MatterParticipatingContactAgent), "Matter Participating Contact" },
            { typeof(NoteCategoryAgent), "Note Category" },
            { typeof(PracticeAreaAgent), "Practice Area" },
            { typeof(TaskEntryAgent), "Task" },
            { typeof(TaskEntryRelatedMatterAgent), "Task Rel. Mtr" },
            { typeof(TimeActivityAgent), "Time Activity" },
            { typeof(UserAgent), "User" },
        };
    }
}
