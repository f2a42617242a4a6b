using System;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.TimeMatters;

/// <summary>
/// Implements <see cref="ILocalizer"/>.
/// </summary>
internal class Localizer : OutputLocalizer
{
    /// <summary>
    /// Create friendly type name map.
    /// </summary>
    protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
    {
        { typeof(Agents.ActivityAgent), Strings.ActivityFriendly },
        { typeof(Agents.CalendarEntryAgent), Strings.CalendarEntryFriendly },
        { typeof(Agents.EmailCommunicationAgent), Strings.EmailCommunicationFriendly },
        { typeof(Agents.EmailCommunicationDocumentAgent), Strings.EmailCommunicationDocumentFriendly },
        { typeof(Agents.ContactAgent), Strings.ContactFriendly },
        { typeof(Agents.ContactCustomFieldDefinitionAgent), Strings.ContactCustomFieldDefinitionFriendly },
        { typeof(Agents.ContactCustomFieldValueAgent), Strings.ContactCustomFieldValueFriendly },
        { typeof(Agents.DocumentCategoryAgent), Strings.DocumentCategoryFriendly },
        { typeof(Agents.DocumentFileAgent), Strings.DocumentFileFriendly },
        { typeof(Agents.InvoiceAgent), Strings.InvoiceFriendly },
        { typeof(Agents.MatterAgent), Strings.MatterFriendly },
        { typeof(Agents.MatterCustomFieldDefinitionAgent), Strings.MatterCustomFieldDefinitionFriendly },
        { typeof(Agents.MatterCustomFieldValueAgent), Strings.MatterCustomFieldValueFriendly },
        { typeof(Agents.MatterParticipatingContactAgent), Strings.MatterParticipatingContactFriendly },
        { typeof(Agents.NoteAgent), Strings.NoteFriendly },
        { typeof(Agents.PracticeAreaAgent), Strings.PracticeAreaFriendly },
        { typeof(Agents.TaskEntryAgent), Strings.TaskEntryFriendly },
        { typeof(Agents.UserAgent), Strings.UserFriendly },
    };
}
