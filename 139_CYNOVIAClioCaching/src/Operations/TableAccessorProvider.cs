/*
 * Builds one table accessor per record type and exposes them all, with every accessor sharing a
 * single storage context and one caching flag. The constructor creates all sixty accessors at
 * once, so one provider object hands a caller the whole set of tables, each built from the same
 * Context and EnableCaching values. Most tables are keyed by long. The calendar entries and tags
 * tables are keyed by string. The properties are get-only, so the set of accessors cannot be
 * swapped after construction.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;

namespace CYNOVIA.Clio.Caching.Operations
{
    /// <summary>
    /// Not sealed. The context and caching flag are protected, so a derived class can reach the
    /// same two values that were handed to every accessor here.
    /// </summary>
    public class TableAccessorProvider {
        /// <summary>
        /// Each property below is get-only, so only the constructor can set it, and a property
        /// declared here with no matching assignment there would stay null. The type arguments are
        /// key, JSON type and storage type, in the same order as the table parameter of the cached
        /// request base, so a property can be passed there only when its key and JSON types match
        /// that request's TKey and TJson.
        /// </summary>
        public TableAccessor < long, ActivityDescriptionJson, ActivityDescriptionStorage > ActivityDescriptions { get; }
        public TableAccessor<long, ActivityJson, ActivityStorage> Activities { get; }
        public TableAccessor<long, ActivityRateJson, ActivityRateStorage> ActivityRates { get; }
        public TableAccessor<long, AllocationJson, AllocationStorage> Allocations { get; }
        public TableAccessor<long, BankAccountJson, BankAccountStorage> BankAccounts { get; }
        public TableAccessor<long, BankTransactionJson, BankTransactionStorage> BankTransactions { get; }
        public TableAccessor<long, BillJson, BillStorage> Bills { get; }
        public TableAccessor<long, BillThemeJson, BillThemeStorage> BillThemes { get; }
        public TableAccessor<long, BulkActionJson, BulkActionStorage> BulkActions { get; }
        public TableAccessor<long, CalendarJson, CalendarStorage> Calendars { get; }
        /// <summary>
        /// Keyed by string rather than long, unlike most of its neighbours. A cached request that
        /// takes this table must therefore be declared with TKey as string, so that its endpoint
        /// and table types line up with this accessor.
        /// </summary>
        public TableAccessor<string, CalendarEntryJson, CalendarEntryStorage> CalendarEntries { get; }
        public TableAccessor<long, CalendarEntryEventTypeJson, CalendarEntryEventTypeStorage> CalendarEntryEventTypes { get; }
        public TableAccessor<long, ClientPortalJson, ClientPortalStorage> ClientPortals { get; }
        public TableAccessor<long, ClientPortalMessageJson, ClientPortalMessageStorage> ClientPortalMessages { get; }
        public TableAccessor<long, CommunicationJson, CommunicationStorage> Communications { get; }
        public TableAccessor<long, ContactJson, ContactStorage> Contacts { get; }
        public TableAccessor<long, ConversationJson, ConversationStorage> Conversations { get; }
        public TableAccessor<long, ConversationMessageJson, ConversationMessageStorage> ConversationMessages { get; }
        public TableAccessor<long, CreditCardJson, CreditCardStorage> CreditCards { get; }
        public TableAccessor<long, CreditMemoJson, CreditMemoStorage> CreditMemos { get; }
        public TableAccessor<long, CurrencyJson, CurrencyStorage> Currencies { get; }
        public TableAccessor<long, CustomActionJson, CustomActionStorage> CustomActions { get; }
        public TableAccessor<long, CustomFieldDefinitionJson, CustomFieldDefinitionStorage> CustomFieldDefinitions { get; }
        /// <summary>
        /// The property name speaks of definition sets, but the JSON and storage types it carries
        /// are the custom field group types. Code that needs group records reaches them through
        /// this name.
        /// </summary>
        public TableAccessor<long, CustomFieldGroupJson, CustomFieldGroupStorage> CustomFieldDefinitionSets { get; }
        public TableAccessor<long, DamageJson, DamageStorage> Damages { get; }
        public TableAccessor<long, DocumentAutomationJson, DocumentAutomationStorage> DocumentAutomations { get; }
        public TableAccessor<long, DocumentCategoryJson, DocumentCategoryStorage> DocumentCategories { get; }
        public TableAccessor<long, DocumentCommentJson, DocumentCommentStorage> DocumentComments { get; }
        public TableAccessor<long, DocumentJson, DocumentStorage> Documents { get; }
        public TableAccessor<long, DocumentTemplateJson, DocumentTemplateStorage> DocumentTemplates { get; }
        public TableAccessor<long, DocumentVersionJson, DocumentVersionStorage> DocumentVersions { get; }
        public TableAccessor<long, ExpenseCategoryJson, ExpenseCategoryStorage> ExpenseCategories { get; }
        public TableAccessor<long, FixedFeeCategoryJson, FixedFeeCategoryStorage> FixedFeeCategories { get; }
        public TableAccessor<long, FolderJson, FolderStorage> Folders { get; }
        public TableAccessor<long, GroupJson, GroupStorage> Groups { get; }
        public TableAccessor<long, ImportDetailJson, ImportDetailStorage> ImportDetails { get; }
        public TableAccessor<long, LineItemJson, LineItemStorage> LineItems { get; }
        public TableAccessor<long, MatterJson, MatterStorage> Matters { get; }
        public TableAccessor<long, MatterStageJson, MatterStageStorage> MatterStages { get; }
        public TableAccessor<long, MedicalRecordJson, MedicalRecordStorage> MedicalRecords { get; }
        public TableAccessor<long, NoteJson, NoteStorage> Notes { get; }
        public TableAccessor<long, PaymentJson, PaymentStorage> Payments { get; }
        public TableAccessor<long, PracticeAreaJson, PracticeAreaStorage> PracticeAreas { get; }
        public TableAccessor<long, RelationshipJson, RelationshipStorage> Relationships { get; }
        public TableAccessor<long, ReminderJson, ReminderStorage> Reminders { get; }
        /// <summary>
        /// The other string-keyed table. As with calendar entries, any key used with it must be a
        /// string, not a numeric id.
        /// </summary>
        public TableAccessor<string, TagJson, TagStorage> Tags { get; }
        public TableAccessor<long, TaskCalendarJson, TaskCalendarStorage> TaskCalendars { get; }
        public TableAccessor<long, TaskJson, TaskStorage> Tasks { get; }
        public TableAccessor<long, TaskTemplateJson, TaskTemplateStorage> TaskTemplates { get; }
        public TableAccessor<long, TaskTemplateListJson, TaskTemplateListStorage> TaskTemplateLists { get; }
        public TableAccessor<long, TaskTypeJson, TaskTypeStorage> TaskTypes { get; }
        public TableAccessor<long, TextSnippetJson, TextSnippetStorage> TextSnippets { get; }
        public TableAccessor<long, TimelineEventJson, TimelineEventStorage> TimelineEvents { get; }
        public TableAccessor<long, UserJson, UserStorage> Users { get; }
        public TableAccessor<long, UserInvitationJson, UserInvitationStorage> UserInvitations { get; }
        public TableAccessor<long, UserRoleJson, UserRoleStorage> UserRoles { get; }
        public TableAccessor<long, UserTypeJson, UserTypeStorage> UserTypes { get; }
        public TableAccessor<long, UtbmsCodeJson, UtbmsCodeStorage> UtbmsCodes { get; }
        public TableAccessor<long, UtbmsSetJson, UtbmsSetStorage> UtbmsSets { get; }
        public TableAccessor<long, WebHookJson, WebHookStorage> WebHooks { get; }

        /// <summary>
        /// Only subclasses read this after construction. Every accessor already holds the context
        /// it was given, and nothing else in this class reads the property again.
        /// </summary>
        protected StorageContext Context { get; }
        /// <summary>
        /// The single caching switch that all sixty accessors were built with. It is a get-only
        /// bool, and each accessor received its own copy of the value, so caching cannot be toggled
        /// on an existing provider; a different setting needs a new provider.
        /// </summary>
        protected bool EnableCaching { get; }

        /// <summary>
        /// Neither argument is checked. A null Context is stored and passed unchanged to every
        /// accessor, and whatever that leads to happens inside TableAccessor. The parameter names
        /// match the property names, so inside this body a plain Context or EnableCaching means the
        /// parameter, not the property.
        /// </summary>
        public TableAccessorProvider(StorageContext Context, bool EnableCaching) {
            // The this. prefix is what makes these two lines write the properties. Without it,
            // each line would assign a parameter to itself, and the properties would keep their
            // defaults of null and false.
            this.Context = Context;
            this.EnableCaching = EnableCaching;
            // The accessors are built from the parameters, not the properties, so their order
            // relative to the two assignments above does not matter. There is one line per
            // property, in the same order as the declarations, and every call gets the same two
            // arguments, so all tables share one context instance and one caching setting.
            ActivityDescriptions = new TableAccessor<long, ActivityDescriptionJson, ActivityDescriptionStorage>(Context, EnableCaching);
            Activities = new TableAccessor<long, ActivityJson, ActivityStorage>(Context, EnableCaching);
            ActivityRates = new TableAccessor<long, ActivityRateJson, ActivityRateStorage>(Context, EnableCaching);
            Allocations = new TableAccessor<long, AllocationJson, AllocationStorage>(Context, EnableCaching);
            BankAccounts = new TableAccessor<long, BankAccountJson, BankAccountStorage>(Context, EnableCaching);
            BankTransactions = new TableAccessor<long, BankTransactionJson, BankTransactionStorage>(Context, EnableCaching);
            Bills = new TableAccessor<long, BillJson, BillStorage>(Context, EnableCaching);
            BillThemes = new TableAccessor<long, BillThemeJson, BillThemeStorage>(Context, EnableCaching);
            BulkActions = new TableAccessor<long, BulkActionJson, BulkActionStorage>(Context, EnableCaching);
            Calendars = new TableAccessor<long, CalendarJson, CalendarStorage>(Context, EnableCaching);
            // Uses string as its key type to match the CalendarEntries property. The type
            // arguments in each constructor call must equal the declared type of its property
            // exactly, or the assignment fails to compile.
            CalendarEntries = new TableAccessor<string, CalendarEntryJson, CalendarEntryStorage>(Context, EnableCaching);
            CalendarEntryEventTypes = new TableAccessor<long, CalendarEntryEventTypeJson, CalendarEntryEventTypeStorage>(Context, EnableCaching);
            ClientPortals = new TableAccessor<long, ClientPortalJson, ClientPortalStorage>(Context, EnableCaching);
            ClientPortalMessages = new TableAccessor<long, ClientPortalMessageJson, ClientPortalMessageStorage>(Context, EnableCaching);
            Communications = new TableAccessor<long, CommunicationJson, CommunicationStorage>(Context, EnableCaching);
            Contacts = new TableAccessor<long, ContactJson, ContactStorage>(Context, EnableCaching);
            Conversations = new TableAccessor<long, ConversationJson, ConversationStorage>(Context, EnableCaching);
            ConversationMessages = new TableAccessor<long, ConversationMessageJson, ConversationMessageStorage>(Context, EnableCaching);
            CreditCards = new TableAccessor<long, CreditCardJson, CreditCardStorage>(Context, EnableCaching);
            CreditMemos = new TableAccessor<long, CreditMemoJson, CreditMemoStorage>(Context, EnableCaching);
            Currencies = new TableAccessor<long, CurrencyJson, CurrencyStorage>(Context, EnableCaching);
            CustomActions = new TableAccessor<long, CustomActionJson, CustomActionStorage>(Context, EnableCaching);
            CustomFieldDefinitions = new TableAccessor<long, CustomFieldDefinitionJson, CustomFieldDefinitionStorage>(Context, EnableCaching);
            // Uses the custom field group JSON and storage types because that is the declared type
            // of CustomFieldDefinitionSets. Changing either type here means changing the property
            // declaration too.
            CustomFieldDefinitionSets = new TableAccessor<long, CustomFieldGroupJson, CustomFieldGroupStorage>(Context, EnableCaching);
            Damages = new TableAccessor<long, DamageJson, DamageStorage>(Context, EnableCaching);
            DocumentAutomations = new TableAccessor<long, DocumentAutomationJson, DocumentAutomationStorage>(Context, EnableCaching);
            DocumentCategories = new TableAccessor<long, DocumentCategoryJson, DocumentCategoryStorage>(Context, EnableCaching);
            DocumentComments = new TableAccessor<long, DocumentCommentJson, DocumentCommentStorage>(Context, EnableCaching);
            Documents = new TableAccessor<long, DocumentJson, DocumentStorage>(Context, EnableCaching);
            DocumentTemplates = new TableAccessor<long, DocumentTemplateJson, DocumentTemplateStorage>(Context, EnableCaching);
            DocumentVersions = new TableAccessor<long, DocumentVersionJson, DocumentVersionStorage>(Context, EnableCaching);
            ExpenseCategories = new TableAccessor<long, ExpenseCategoryJson, ExpenseCategoryStorage>(Context, EnableCaching);
            FixedFeeCategories = new TableAccessor<long, FixedFeeCategoryJson, FixedFeeCategoryStorage>(Context, EnableCaching);
            Folders = new TableAccessor<long, FolderJson, FolderStorage>(Context, EnableCaching);
            Groups = new TableAccessor<long, GroupJson, GroupStorage>(Context, EnableCaching);
            ImportDetails = new TableAccessor<long, ImportDetailJson, ImportDetailStorage>(Context, EnableCaching);
            LineItems = new TableAccessor<long, LineItemJson, LineItemStorage>(Context, EnableCaching);
            Matters = new TableAccessor<long, MatterJson, MatterStorage>(Context, EnableCaching);
            MatterStages = new TableAccessor<long, MatterStageJson, MatterStageStorage>(Context, EnableCaching);
            MedicalRecords = new TableAccessor<long, MedicalRecordJson, MedicalRecordStorage>(Context, EnableCaching);
            Notes = new TableAccessor<long, NoteJson, NoteStorage>(Context, EnableCaching);
            Payments = new TableAccessor<long, PaymentJson, PaymentStorage>(Context, EnableCaching);
            PracticeAreas = new TableAccessor<long, PracticeAreaJson, PracticeAreaStorage>(Context, EnableCaching);
            Relationships = new TableAccessor<long, RelationshipJson, RelationshipStorage>(Context, EnableCaching);
            Reminders = new TableAccessor<long, ReminderJson, ReminderStorage>(Context, EnableCaching);
            // The second string-keyed accessor, paired with the Tags property.
            Tags = new TableAccessor<string, TagJson, TagStorage>(Context, EnableCaching);
            TaskCalendars = new TableAccessor<long, TaskCalendarJson, TaskCalendarStorage>(Context, EnableCaching);
            Tasks = new TableAccessor<long, TaskJson, TaskStorage>(Context, EnableCaching);
            TaskTemplates = new TableAccessor<long, TaskTemplateJson, TaskTemplateStorage>(Context, EnableCaching);
            TaskTemplateLists = new TableAccessor<long, TaskTemplateListJson, TaskTemplateListStorage>(Context, EnableCaching);
            TaskTypes = new TableAccessor<long, TaskTypeJson, TaskTypeStorage>(Context, EnableCaching);
            TextSnippets = new TableAccessor<long, TextSnippetJson, TextSnippetStorage>(Context, EnableCaching);
            TimelineEvents = new TableAccessor<long, TimelineEventJson, TimelineEventStorage>(Context, EnableCaching);
            Users = new TableAccessor<long, UserJson, UserStorage>(Context, EnableCaching);
            UserInvitations = new TableAccessor<long, UserInvitationJson, UserInvitationStorage>(Context, EnableCaching);
            UserRoles = new TableAccessor<long, UserRoleJson, UserRoleStorage>(Context, EnableCaching);
            UserTypes = new TableAccessor<long, UserTypeJson, UserTypeStorage>(Context, EnableCaching);
            UtbmsCodes = new TableAccessor<long, UtbmsCodeJson, UtbmsCodeStorage>(Context, EnableCaching);
            UtbmsSets = new TableAccessor<long, UtbmsSetJson, UtbmsSetStorage>(Context, EnableCaching);
            // This is the last of sixty assignments, one for each declared property, so every
            // accessor property is set once the constructor returns. If any TableAccessor
            // constructor throws, the exception leaves this constructor and no provider is
            // created.
            WebHooks = new TableAccessor<long, WebHookJson, WebHookStorage>(Context, EnableCaching);
        }
    }
}
