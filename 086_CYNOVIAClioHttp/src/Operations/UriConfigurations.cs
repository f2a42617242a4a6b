/*
 * Static catalog of API v4 resource paths, one UriConfiguration per resource, which endpoint
 * classes pass to EndpointUris.FromDefault. Most entries set only Base, and a few also set
 * DefaultFilters. Property entries are built once when the class initializes, and the same
 * instance is shared by every endpoint that reads them. The method entries build a new
 * configuration on each call, with an id spliced into the path.
 */
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public static class UriConfigurations
{
    /// <summary>
    /// Property initializers run once, so reading ActivityDescriptions twice yields the same
    /// object.
    /// </summary>
    public static UriConfiguration ActivityDescriptions { get; } = new()
    {
        Base = "/api/v4/activity_descriptions"
    };

    public static UriConfiguration Activities { get; } = new()
    {
        Base = "/api/v4/activities"
    };

    public static UriConfiguration ActivityRates { get; } = new()
    {
        Base = "/api/v4/activity_rates"
    };

    public static UriConfiguration Allocations { get; } = new ()
    {
        Base = "/api/v4/allocations"
    };

    public static UriConfiguration BankAccounts { get; } = new()
    {
        Base = "/api/v4/bank_accounts"
    };

    public static UriConfiguration BankTransactions { get; } = new()
    {
        Base = "/api/v4/bank_transactions"
    };

    /// <summary>
    /// BillEndpoint reads Bills, so its download operation and all of its base operations point at
    /// this one path.
    /// </summary>
    public static UriConfiguration Bills { get; } = new()
    {
        Base = "/api/v4/bills"
    };

    public static UriConfiguration BillThemes { get; } = new()
    {
        Base = "/api/v4/bill_themes"
    };

    /// <summary>
    /// Bulk actions carry one default filter, Ignore_Redirect set to true, in addition to the base
    /// path.
    /// </summary>
    public static UriConfiguration BulkActions { get; } = new()
    {
        Base = "/api/v4/bulk_actions",
        DefaultFilters =
        [
            FilterRequests.Ignore_Redirect(true)
        ]
    };

    /// <summary>
    /// CalendarEntries backs the string-keyed CalendarEntryEndpoint, though the path has the same
    /// shape as the long-keyed ones.
    /// </summary>
    public static UriConfiguration CalendarEntries { get; } = new()
    {
        Base = "/api/v4/calendar_entries"
    };
    
    public static UriConfiguration CalendarEntryEventTypes { get; } = new()
    {
        Base = "/api/v4/calendar_entry_event_types"
    };
    
    public static UriConfiguration Calendars { get; } = new()
    {
        Base = "/api/v4/calendars"
    };

    public static UriConfiguration ClientPortals { get; } = new()
    {
        Base = "/api/v4/client_portals"
    };
    
    /// <summary>
    /// Per-portal path: id 7 gives /api/v4/client_portals/7/client_portal_messages, and each call
    /// returns a new instance, so two endpoints never share it.
    /// </summary>
    public static UriConfiguration ClientPortalMessages(long Id) => new()
    {
        Base = $"/api/v4/client_portals/{Id}/client_portal_messages"
    };
    
    public static UriConfiguration Contacts { get; } = new()
    {
        Base = "/api/v4/contacts"
    };

    public static UriConfiguration Communications { get; } = new()
    {
        Base = "/api/v4/communications"
    };

    public static UriConfiguration Conversations { get; } = new()
    {
        Base = "/api/v4/conversations"
    };

    /// <summary>
    /// Conversation messages use a flat top-level path, unlike client portal messages, which are
    /// nested under a portal id.
    /// </summary>
    public static UriConfiguration ConversationMessages { get; } = new()
    {
        Base = "/api/v4/conversation_messages"
    };

    public static UriConfiguration CreditCards { get; } = new()
    {
        Base = "/api/v4/credit_cards"
    };
    
    public static UriConfiguration CreditMemos { get; } = new()
    {
        Base = "/api/v4/credit_memos"
    };

    public static UriConfiguration Currencies { get; } = new()
    {
        Base = "/api/v4/currencies"
    };

    public static UriConfiguration CustomActions { get; } = new()
    {
        Base = "/api/v4/custom_actions"
    };
    
    /// <summary>
    /// The path segment is custom_fields, not custom_field_definitions, so the property name does
    /// not mirror the URI.
    /// </summary>
    public static UriConfiguration CustomFieldDefinitions { get; } = new()
    {
        Base = "/api/v4/custom_fields"
    };
    
    public static UriConfiguration CustomFieldDefinitionSets { get; } = new()
    {
        Base = "/api/v4/custom_field_sets"
    };

    public static UriConfiguration Damages { get; } = new()
    {
        Base = "/api/v4/damages"
    };

    public static UriConfiguration DocumentAutomations { get; } = new()
    {
        Base = "/api/v4/document_automations"
    };

    public static UriConfiguration DocumentCategories { get; } = new()
    {
        Base = "/api/v4/document_categories"
    };

    /// <summary>
    /// Document comments map to the top-level comments path rather than to a path nested under
    /// documents.
    /// </summary>
    public static UriConfiguration DocumentComments { get; } = new()
    {
        Base = "/api/v4/comments"
    };

    /// <summary>
    /// Documents get two default filters, Include_Deleted and Include_Uncompleted, both set to
    /// true.
    /// </summary>
    public static UriConfiguration Documents { get; } = new()
    {
        Base = "/api/v4/documents",
        DefaultFilters = 
        [
            FilterRequests.Include_Deleted(true),
            FilterRequests.Include_Uncompleted(true)
        ]
    };

    /// <summary>
    /// Versions live under a specific document: id 42 gives /api/v4/documents/42/versions, with a
    /// fresh configuration on each call.
    /// </summary>
    public static UriConfiguration DocumentVersions(long Id) => new()
    {
        Base = $"/api/v4/documents/{Id}/versions"
    };
    
    public static UriConfiguration DocumentTemplates { get; } = new()
    {
        Base = "/api/v4/document_templates"
    };
    
    public static UriConfiguration ExpenseCategories { get; } = new()
    {
        Base = "/api/v4/expense_categories"
    };
    
    public static UriConfiguration FixedFeeCategories { get; } = new()
    {
        Base = "/api/v4/fixed_fee_categories"
    };
    
    /// <summary>
    /// Folders carry only Include_Deleted(true), without the Include_Uncompleted filter that
    /// Documents adds.
    /// </summary>
    public static UriConfiguration Folders { get; } = new()
    {
        Base = "/api/v4/folders",
        DefaultFilters =
        [
            FilterRequests.Include_Deleted(true)
        ]
    };
    
    public static UriConfiguration Groups { get; } = new()
    {
        Base = "/api/v4/groups"
    };

    public static UriConfiguration ImportDetails { get; } = new()
    {
        Base = "/api/v4/import_details"
    };
    
    public static UriConfiguration LineItems { get; } = new()
    {
        Base = "/api/v4/line_items"
    };

    public static UriConfiguration Matters { get; } = new()
    {
        Base = "/api/v4/matters"
    };

    /// <summary>
    /// Notes default to a Types filter listing Contact and Matter, built with a collection
    /// expression.
    /// </summary>
    public static UriConfiguration Notes { get; } = new()
    {
        Base = "/api/v4/notes",
        DefaultFilters = 
        [
            FilterRequests.Types(["Contact", "Matter"])
        ]
    };

    public static UriConfiguration Payments { get; } = new()
    {
        Base = "/api/v4/payments"
    };
    
    public static UriConfiguration PracticeAreas { get; } = new()
    {
        Base = "/api/v4/practice_areas"
    };

    public static UriConfiguration MatterStages { get; } = new()
    {
        Base = "/api/v4/matter_stages"
    };

    /// <summary>
    /// The path segment is medical_records_details, longer than the property name suggests.
    /// </summary>
    public static UriConfiguration MedicalRecords { get; } = new()
    {
        Base = "/api/v4/medical_records_details"
    };
    
    public static UriConfiguration Relationships { get; } = new()
    {
        Base = "/api/v4/relationships"
    };
    
    public static UriConfiguration Reminders { get; } = new()
    {
        Base = "/api/v4/reminders"
    };

    public static UriConfiguration Tags { get; } = new()
    {
        Base = "/api/v4/tags"
    };

    public static UriConfiguration TaskCalendars { get; } = new()
    {
        Base = "/api/v4/task_calendars"
    };

    public static UriConfiguration Tasks { get; } = new()
    {
        Base = "/api/v4/tasks"
    };

    public static UriConfiguration TaskTemplates { get; } = new()
    {
        Base = "/api/v4/task_templates"
    };

    public static UriConfiguration TaskTemplateLists { get; } = new()
    {
        Base = "/api/v4/task_template_lists"
    };

    public static UriConfiguration TaskTypes { get; } = new()
    {
        Base = "/api/v4/task_types"
    };
    
    /// <summary>
    /// Text snippets sit under the settings path rather than directly under /api/v4.
    /// </summary>
    public static UriConfiguration TextSnippets { get; } = new()
    {
        Base = "/api/v4/settings/text_snippets"
    };

    public static UriConfiguration TimelineEvents { get; } = new()
    {
        Base = "/api/v4/timeline_events"
    };

    public static UriConfiguration UserInvitations { get; } = new()
    {
        Base = "/api/v4/user_invitations"
    };

    public static UriConfiguration Users { get; } = new()
    {
        Base = "/api/v4/users"
    };

    /// <summary>
    /// A fixed path to who_am_i under users; it shares the users prefix but is a separate
    /// configuration from Users.
    /// </summary>
    public static UriConfiguration Users_CurrentUser { get; } = new()
    {
        Base = "/api/v4/users/who_am_i"
    };

    public static UriConfiguration UserRoles { get; } = new()
    {
        Base = "/api/v4/user_roles"
    };

    public static UriConfiguration UserTypes { get; } = new()
    {
        Base = "/api/v4/user_types"
    };

    /// <summary>
    /// UTBMS codes and sets share the utbms prefix and differ only in the trailing segment.
    /// </summary>
    public static UriConfiguration UtbmsCodes { get; } = new()
    {
        Base = "/api/v4/utbms/codes"
    };

    public static UriConfiguration UtbmsSets { get; } = new()
    {
        Base = "/api/v4/utbms/sets"
    };

    /// <summary>
    /// Entries follow the property names roughly alphabetically but not strictly (MatterStages
    /// comes after PracticeAreas), so find entries by name rather than by position.
    /// </summary>
    public static UriConfiguration WebHooks { get; } = new()
    {
        Base = "/api/v4/webhooks"
    };
}
