/*
 * Supplies the display names the base output localizer uses for the injection agent types. Each
 * agent class maps to a readable phrase, and the two user agents are told apart by active or
 * archived.
 */
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Inject.Lawmatics.Agents;

namespace UniversalMigrator.Inject.Lawmatics;

/// <summary>
/// Only the name table is overridden here; everything else comes from the base class.
/// </summary>
internal class Localizer : OutputLocalizer
{
    /// <summary>
    /// Called by the base class; a type left out of this table has no friendly name from this
    /// override.
    /// </summary>
    protected override IDictionary< Type, string > CreateFriendlyTypeNames()
    {
        // A new dictionary is built on each call. A duplicate key in this initializer would throw
        // ArgumentException at run time, so each agent type may appear only once.
        return new Dictionary< Type, String >
        {
            { typeof( ApiClientAuthenticationAgent ), "Api client authentication agent" },
            { typeof( AccessTokenAuthenticationAgent ), "Access token authentication agent" },
            { typeof( BrowserAuthenticationAgent ), "Browser authentication agent" },
            { typeof( ApiClientInfoAgent ), "Api client info agent" },
            { typeof( CalendarEntryAgent ), "Calendar entry agent" },
            { typeof( CalendarEntryParticipatingContactAgent ), "Calendar entry participating contact agent" },
            { typeof( CalendarEntryParticipatingUserAgent ), "Calendar entry participating user agent" },
            { typeof( CalendarEntryRelatedContactAgent ), "Calendar entry related contact agent" },
            { typeof( CalendarEntryRelatedMatterAgent ), "Calendar entry related matter agent" },
            { typeof( ContactAgent ), "Contact agent" },
            { typeof( ContactCustomFieldValueAgent ), "Contact custom field value agent" },
            { typeof( ContactEmailAddressAgent ), "Contact email address agent" },
            { typeof( ContactNoteAgent ), "Contact note agent" },
            { typeof( ContactPhoneAddressAgent ), "Contact phone address agent" },
            { typeof( ContactPostalAddressAgent ), "Contact postal address agent" },
            { typeof( CustomFieldDefinitionAgent ), "Custom field definition agent" },
            { typeof( CustomFieldPresetAgent ), "Custom field preset agent" },
            { typeof( MatterAgent ), "Matter agent" },
            { typeof( MatterNoteAgent ), "Matter note agent" },
            { typeof( MatterCustomFieldValueAgent ), "Matter custom field value agent" },
            { typeof( PracticeAreaAgent ), "Practice area agent" },
            { typeof( TaskEntryAgent ), "Task entry agent" },
            { typeof( TaskEntryAssignedToUserAgent ), "Task entry assigned to user agent" },
            { typeof( TaskEntryRelatedContactAgent ), "Task entry related contact agent" },
            { typeof( TaskEntryRelatedMatterAgent ), "Task entry related matter agent" },
            { typeof( UserAgent_Active ), "User agent (active)" },
            { typeof( UserAgent_Archived ), "User agent (archived)" }
        };
    }
}
