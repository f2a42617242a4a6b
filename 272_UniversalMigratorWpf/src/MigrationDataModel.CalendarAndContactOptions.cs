/*
 * Turns the model's flat option properties into option objects from the UniversalMigrator.Agents
 * namespace, with one factory method per option. Every method except the date range wraps one
 * model value in a new object and returns whatever FlagOptions.DisabledIsNull gives back for it,
 * so callers should handle that helper's result rather than assume they get the fresh instance.
 * The calendar date range is built differently: it yields null unless both bounds are set, and it
 * never calls the helper. The methods keep no state of their own and can be called in any order,
 * since each call reads the current property values and creates new objects.
 */
using PostSharp.Patterns.Model;
using System.ComponentModel;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Wpf;

public partial class MigrationDataModel : INotifyPropertyChanged, INotifyChildPropertyChanged
{
    /// <summary>
    /// Deletion stores the model's Data_Delete value in Enabled. The Include_ factories below use
    /// Include instead, so a change to this Agents property touches only this method and the date
    /// range.
    /// </summary>
    public UniversalMigrator.Agents.Data_Delete IData_Delete()
    {
        Data_Delete returnValue = new()
        {
            Enabled = this.Data_Delete
        };

        // The helper's result goes straight back to the caller, with no null check or fallback
        // added here.
        return FlagOptions.DisabledIsNull(returnValue);
    }

    /// <summary>
    /// Same pattern as the delete option, but the flag goes into Include. Most of the factories
    /// below repeat this shape, changing only the Agents type and the source property.
    /// </summary>
    public UniversalMigrator.Agents.Include_PracticeArea IInclude_PracticeArea()
    {
        Include_PracticeArea returnValue = new()
        {
            Include = this.Include_PracticeArea
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    /// <summary>
    /// Category inclusion is built on its own, independently of IInclude_CalendarEntry. No code
    /// here makes this option depend on the calendar entry flag.
    /// </summary>
    public UniversalMigrator.Agents.Include_CalendarEntryCategory IInclude_CalendarEntryCategory()
    {
        Include_CalendarEntryCategory returnValue = new()
        {
            Include = this.Include_CalendarEntryCategory
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    /// <summary>
    /// Covers the calendar entries that take part in a category. It reads its own property only, so
    /// turning it on does not by itself turn on categories or entries.
    /// </summary>
    public UniversalMigrator.Agents.Include_CalendarEntryCategoryParticipatingCalendarEntry IInclude_CalendarEntryCategoryParticipatingCalendarEntry()
    {
        Include_CalendarEntryCategoryParticipatingCalendarEntry returnValue = new()
        {
            Include = this.Include_CalendarEntryCategoryParticipatingCalendarEntry
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    /// <summary>
    /// The plain calendar entry flag is separate from the date range built in the next method. A
    /// caller that wants both must request both objects.
    /// </summary>
    public UniversalMigrator.Agents.Include_CalendarEntry IInclude_CalendarEntry()
    {
        Include_CalendarEntry returnValue = new()
        {
            Include = this.Include_CalendarEntry
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_CalendarEntry_DateRange IInclude_CalendarEntry_DateRange()
    {
        // Starting from null lets a missing bound fall through to the final return without
        // building anything.
        Include_CalendarEntry_DateRange returnValue = null;
        // Both bounds must have a value, and the pattern also binds them to from and till. For
        // example, From set with Till empty returns null even when Include_CalendarEntry_DateRange
        // is on.
        if (this.Include_CalendarEntry_DateRange_Value_From is { } from && this.Include_CalendarEntry_DateRange_Value_Till is { } till)
        {
            // The flag is copied into Enabled as it stands. So when both bounds are present and
            // the range is switched off, the caller still gets an object with Enabled false rather
            // than null, because DisabledIsNull is not used here.
            returnValue = new()
            {
                Enabled = this.Include_CalendarEntry_DateRange,
                Value = new()
                {
                    From = from,
                    Till = till
                }
            };
        }

        // Null here means only that a bound was missing, not that the range was switched off.
        return returnValue;
    }

    /// <summary>
    /// The participant options (contact, user, email address) are three separate factories. Each
    /// reads only its own property, so any combination of them can be requested.
    /// </summary>
    public UniversalMigrator.Agents.Include_CalendarEntryParticipatingContact IInclude_CalendarEntryParticipatingContact()
    {
        Include_CalendarEntryParticipatingContact returnValue = new()
        {
            Include = this.Include_CalendarEntryParticipatingContact
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_CalendarEntryParticipatingUser IInclude_CalendarEntryParticipatingUser()
    {
        Include_CalendarEntryParticipatingUser returnValue = new()
        {
            Include = this.Include_CalendarEntryParticipatingUser
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_CalendarEntryParticipatingEmailAddress IInclude_CalendarEntryParticipatingEmailAddress()
    {
        Include_CalendarEntryParticipatingEmailAddress returnValue = new()
        {
            Include = this.Include_CalendarEntryParticipatingEmailAddress
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    /// <summary>
    /// Related contact and related matter follow the same single-property pattern. Nothing here
    /// checks that contacts or matters themselves are included.
    /// </summary>
    public UniversalMigrator.Agents.Include_CalendarEntryRelatedContact IInclude_CalendarEntryRelatedContact()
    {
        Include_CalendarEntryRelatedContact returnValue = new()
        {
            Include = this.Include_CalendarEntryRelatedContact
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_CalendarEntryRelatedMatter IInclude_CalendarEntryRelatedMatter()
    {
        Include_CalendarEntryRelatedMatter returnValue = new()
        {
            Include = this.Include_CalendarEntryRelatedMatter
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    /// <summary>
    /// Contact category inclusion is independent of the participating-contact option that follows.
    /// </summary>
    public UniversalMigrator.Agents.Include_ContactCategory IInclude_ContactCategory()
    {
        Include_ContactCategory returnValue = new()
        {
            Include = this.Include_ContactCategory
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_ContactCategoryParticipatingContact IInclude_ContactCategoryParticipatingContact()
    {
        Include_ContactCategoryParticipatingContact returnValue = new()
        {
            Include = this.Include_ContactCategoryParticipatingContact
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    /// <summary>
    /// Direct contact inclusion is separate from the search-based variant two methods down. Both
    /// can be produced at once from their own properties.
    /// </summary>
    public UniversalMigrator.Agents.Include_Contact IInclude_Contact()
    {
        Include_Contact returnValue = new()
        {
            Include = this.Include_Contact
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    /// <summary>
    /// The search-based contact and matter options differ only in type and source property. A flag
    /// added for another entity would copy this shape.
    /// </summary>
    public UniversalMigrator.Agents.Include_Contact_Via_Search IInclude_Contact_Via_Search()
    {
        Include_Contact_Via_Search returnValue = new()
        {
            Include = this.Include_Contact_Via_Search
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_Matter_Via_Search IInclude_Matter_Via_Search()
    {
        Include_Matter_Via_Search returnValue = new()
        {
            Include = this.Include_Matter_Via_Search
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    /// <summary>
    /// The four contact address factories (email, web, postal, social) and the phone number factory
    /// each wrap one property. None depends on IInclude_Contact.
    /// </summary>
    public UniversalMigrator.Agents.Include_ContactEmailAddress IInclude_ContactEmailAddress()
    {
        Include_ContactEmailAddress returnValue = new()
        {
            Include = this.Include_ContactEmailAddress
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_ContactWebAddress IInclude_ContactWebAddress()
    {
        Include_ContactWebAddress returnValue = new()
        {
            Include = this.Include_ContactWebAddress
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_ContactPostalAddress IInclude_ContactPostalAddress()
    {
        Include_ContactPostalAddress returnValue = new()
        {
            Include = this.Include_ContactPostalAddress
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_ContactSocialAddress IInclude_ContactSocialAddress()
    {
        Include_ContactSocialAddress returnValue = new()
        {
            Include = this.Include_ContactSocialAddress
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_ContactPhoneNumber IInclude_ContactPhoneNumber()
    {
        Include_ContactPhoneNumber returnValue = new()
        {
            Include = this.Include_ContactPhoneNumber
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    /// <summary>
    /// The rate class factories, covering the class itself and its links to contacts, matters and
    /// users, are four separate objects. Callers combine them as they need.
    /// </summary>
    public UniversalMigrator.Agents.Include_RateClass IInclude_RateClass()
    {
        Include_RateClass returnValue = new()
        {
            Include = this.Include_RateClass
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_RateClassAssignedToContact IInclude_RateClassAssignedToContact()
    {
        Include_RateClassAssignedToContact returnValue = new()
        {
            Include = this.Include_RateClassAssignedToContact
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_RateClassAssignedToMatter IInclude_RateClassAssignedToMatter()
    {
        Include_RateClassAssignedToMatter returnValue = new()
        {
            Include = this.Include_RateClassAssignedToMatter
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_RateClassParticipatingUser IInclude_RateClassParticipatingUser()
    {
        Include_RateClassParticipatingUser returnValue = new()
        {
            Include = this.Include_RateClassParticipatingUser
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    /// <summary>
    /// The reminder factories mirror the calendar ones: a base flag, then related task and calendar
    /// entries, then contact, email address and user participants. Each is built from its own
    /// property alone.
    /// </summary>
    public UniversalMigrator.Agents.Include_Reminder IInclude_Reminder()
    {
        Include_Reminder returnValue = new()
        {
            Include = this.Include_Reminder
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_ReminderRelatedTaskEntry IInclude_ReminderRelatedTaskEntry()
    {
        Include_ReminderRelatedTaskEntry returnValue = new()
        {
            Include = this.Include_ReminderRelatedTaskEntry
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_ReminderRelatedCalendarEntry IInclude_ReminderRelatedCalendarEntry()
    {
        Include_ReminderRelatedCalendarEntry returnValue = new()
        {
            Include = this.Include_ReminderRelatedCalendarEntry
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_ReminderParticipatingContact IInclude_ReminderParticipatingContact()
    {
        Include_ReminderParticipatingContact returnValue = new()
        {
            Include = this.Include_ReminderParticipatingContact
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_ReminderParticipatingEmailAddress IInclude_ReminderParticipatingEmailAddress()
    {
        Include_ReminderParticipatingEmailAddress returnValue = new()
        {
            Include = this.Include_ReminderParticipatingEmailAddress
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_ReminderParticipatingUser IInclude_ReminderParticipatingUser()
    {
        Include_ReminderParticipatingUser returnValue = new()
        {
            Include = this.Include_ReminderParticipatingUser
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    /// <summary>
    /// Relationships without a mapping get their own flag, read here the same way as the entity
    /// flags.
    /// </summary>
    public UniversalMigrator.Agents.Include_UnmappedRelationship IInclude_UnmappedRelationship()
    {
        Include_UnmappedRelationship returnValue = new()
        {
            Include = this.Include_UnmappedRelationship
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    /// <summary>
    /// Text snippet inclusion stays separate from the user assignment option at the end. A caller
    /// may ask for assignments without the snippets flag, because nothing here links the two.
    /// </summary>
    public UniversalMigrator.Agents.Include_TextSnippet IInclude_TextSnippet()
    {
        Include_TextSnippet returnValue = new()
        {
            Include = this.Include_TextSnippet
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    /// <summary>
    /// The physical folder and physical document options are built independently of each other,
    /// like every other flag in this class.
    /// </summary>
    public UniversalMigrator.Agents.Include_PhysicalFolder IInclude_PhysicalFolder()
    {
        Include_PhysicalFolder returnValue = new()
        {
            Include = this.Include_PhysicalFolder
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    public UniversalMigrator.Agents.Include_PhysicalDocument IInclude_PhysicalDocument()
    {
        Include_PhysicalDocument returnValue = new()
        {
            Include = this.Include_PhysicalDocument
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

    /// <summary>
    /// Follows the same wrap-then-DisabledIsNull pattern as the other flag factories. Only the date
    /// range factory above differs.
    /// </summary>
    public UniversalMigrator.Agents.Include_TextSnippetAssignedToUser IInclude_TextSnippetAssignedToUser()
    {
        Include_TextSnippetAssignedToUser returnValue = new()
        {
            Include = this.Include_TextSnippetAssignedToUser
        };

        return FlagOptions.DisabledIsNull(returnValue);
    }

}
