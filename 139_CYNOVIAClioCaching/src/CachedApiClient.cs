/*
 * Wraps an ApiClient so that callers reach its endpoints through cached counterparts backed by the
 * local store. The constructor first builds one TableAccessorProvider from the storage context and
 * the caching switch. It then hands every cached endpoint this client, the matching raw endpoint
 * and the matching table accessor, and finally builds the folder operation on top of three of
 * those endpoints. All endpoint properties are get-only and set once there, so the set is fixed
 * for the life of the instance. The exception is client portal messages, built per call for a
 * portal id. Shard and view links come straight from the raw client.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Caching;

/// <summary>
/// The cached counterpart of an ApiClient: one cached endpoint per endpoint of the client, each
/// reading and writing its own table of the local store through one TableAccessorProvider.
/// </summary>
public class CachedApiClient : DisplayClass
{
	/// <summary>
	/// EnableCaching reaches only the table accessor provider. The endpoints receive no flag of
	/// their own, only the accessors built under it.
	/// </summary>
	public CachedApiClient(ApiClient WithoutCaching, StorageContext Context, bool EnableCaching)
	{
		// The parameters share their names with the properties, so these two lines need this.
		// Every later use of WithoutCaching and Context in the constructor reads the parameter,
		// not the property.
		this.WithoutCaching = WithoutCaching;
		this.Context = Context;
		// Tables has no parameter of that name, so the endpoint lines below read this property. It
		// must be assigned before them; moved later, each of those lines would read Tables as null
		// and throw.
		Tables = new TableAccessorProvider(Context, EnableCaching);

		// Each endpoint is given this client, the raw endpoint of the same name and the table of
		// the same name. For example, Contacts pairs WithoutCaching.Contacts with Tables.Contacts.
		// Adding an endpoint takes one line here and one property below.
		ActivityDescriptions = new ActivityDescriptionCachedEndpoint(this, WithoutCaching.ActivityDescriptions, Tables.ActivityDescriptions);
		Activities = new ActivityCachedEndpoint(this, WithoutCaching.Activities, Tables.Activities);
		ActivityRates = new ActivityRateCachedEndpoint(this, WithoutCaching.ActivityRates, Tables.ActivityRates);
		Allocations = new AllocationCachedEndpoint(this, WithoutCaching.Allocations, Tables.Allocations);
		BankAccounts = new BankAccountCachedEndpoint(this, WithoutCaching.BankAccounts, Tables.BankAccounts);
		BankTransactions = new BankTransactionCachedEndpoint(this, WithoutCaching.BankTransactions, Tables.BankTransactions);
		Bills = new BillCachedEndpoint(this, WithoutCaching.Bills, Tables.Bills);
		BillThemes = new BillThemeCachedEndpoint(this, WithoutCaching.BillThemes, Tables.BillThemes);
		BulkActions = new BulkActionCachedEndpoint(this, WithoutCaching.BulkActions, Tables.BulkActions);
		Calendars = new CalendarCachedEndpoint(this, WithoutCaching.Calendars, Tables.Calendars);
		CalendarEntries = new CalendarEntryCachedEndpoint(this, WithoutCaching.CalendarEntries, Tables.CalendarEntries);
		CalendarEntryEventTypes = new CalendarEntryEventTypeCachedEndpoint(this, WithoutCaching.CalendarEntryEventTypes, Tables.CalendarEntryEventTypes);
		ClientPortals = new ClientPortalCachedEndpoint(this, WithoutCaching.ClientPortals, Tables.ClientPortals);
		Communications = new CommunicationCachedEndpoint(this, WithoutCaching.Communications, Tables.Communications);
		Contacts = new ContactCachedEndpoint(this, WithoutCaching.Contacts, Tables.Contacts);
		Conversations = new ConversationCachedEndpoint(this, WithoutCaching.Conversations, Tables.Conversations);
		ConversationMessages = new ConversationMessageCachedEndpoint(this, WithoutCaching.ConversationMessages, Tables.ConversationMessages);
		CreditCards = new CreditCardCachedEndpoint(this, WithoutCaching.CreditCards, Tables.CreditCards);
		CreditMemos = new CreditMemoCachedEndpoint(this, WithoutCaching.CreditMemos, Tables.CreditMemos);
		Currencies = new CurrencyCachedEndpoint(this, WithoutCaching.Currencies, Tables.Currencies);
		CustomActions = new CustomActionCachedEndpoint(this, WithoutCaching.CustomActions, Tables.CustomActions);
		CustomFieldDefinitions = new CustomFieldDefinitionCachedEndpoint(this, WithoutCaching.CustomFieldDefinitions, Tables.CustomFieldDefinitions);
		// This is the one pairing whose names differ: the cached definition sets wrap the raw
		// client's CustomFieldGroups while using the CustomFieldDefinitionSets table.
		CustomFieldDefinitionSets = new CustomFieldDefinitionSetCachedEndpoint(this, WithoutCaching.CustomFieldGroups, Tables.CustomFieldDefinitionSets);
		Damages = new DamageCachedEndpoint(this, WithoutCaching.Damages, Tables.Damages);
		DocumentAutomations = new DocumentAutomationCachedEndpoint(this, WithoutCaching.DocumentAutomations, Tables.DocumentAutomations);
		DocumentCategories = new DocumentCategoryCachedEndpoint(this, WithoutCaching.DocumentCategories, Tables.DocumentCategories);
		DocumentComments = new DocumentCommentCachedEndpoint(this, WithoutCaching.DocumentComments, Tables.DocumentComments);
		Documents = new DocumentCachedEndpoint(this, WithoutCaching.Documents, Tables.Documents);
		DocumentTemplates = new DocumentTemplateCachedEndpoint(this, WithoutCaching.DocumentTemplates, Tables.DocumentTemplates);
		ExpenseCategories = new ExpenseCategoryCachedEndpoint(this, WithoutCaching.ExpenseCategories, Tables.ExpenseCategories);
		FixedFeeCategories = new FixedFeeCategoryCachedEndpoint(this, WithoutCaching.FixedFeeCategories, Tables.FixedFeeCategories);
		// Tables.Folders is handed out twice, here and again to FindOrCreateFolder, together with
		// this same raw Folders endpoint.
		Folders = new FolderCachedEndpoint(this, WithoutCaching.Folders, Tables.Folders);
		Groups = new GroupCachedEndpoint(this, WithoutCaching.Groups, Tables.Groups);
		ImportDetails = new ImportDetailCachedEndpoint(this, WithoutCaching.ImportDetails, Tables.ImportDetails);
		LineItems = new LineItemCachedEndpoint(this, WithoutCaching.LineItems, Tables.LineItems);
		Matters = new MatterCachedEndpoint(this, WithoutCaching.Matters, Tables.Matters);
		MatterStages = new MatterStageCachedEndpoint(this, WithoutCaching.MatterStages, Tables.MatterStages);
		MedicalRecords = new MedicalRecordCachedEndpoint(this, WithoutCaching.MedicalRecords, Tables.MedicalRecords);
		Notes = new NoteCachedEndpoint(this, WithoutCaching.Notes, Tables.Notes);
		Payments = new PaymentCachedEndpoint(this, WithoutCaching.Payments, Tables.Payments);
		PracticeAreas = new PracticeAreaCachedEndpoint(this, WithoutCaching.PracticeAreas, Tables.PracticeAreas);
		Relationships = new RelationshipCachedEndpoint(this, WithoutCaching.Relationships, Tables.Relationships);
		Reminders = new ReminderCachedEndpoint(this, WithoutCaching.Reminders, Tables.Reminders);
		Tags = new TagCachedEndpoint(this, WithoutCaching.Tags, Tables.Tags);
		TaskCalendars = new TaskCalendarCachedEndpoint(this, WithoutCaching.TaskCalendars, Tables.TaskCalendars);
		Tasks = new TaskCachedEndpoint(this, WithoutCaching.Tasks, Tables.Tasks);
		TaskTemplates = new TaskTemplateCachedEndpoint(this, WithoutCaching.TaskTemplates, Tables.TaskTemplates);
		TaskTemplateLists = new TaskTemplateListCachedEndpoint(this, WithoutCaching.TaskTemplateLists, Tables.TaskTemplateLists);
		TaskTypes = new TaskTypeCachedEndpoint(this, WithoutCaching.TaskTypes, Tables.TaskTypes);
		TextSnippets = new TextSnippetCachedEndpoint(this, WithoutCaching.TextSnippets, Tables.TextSnippets);
		TimelineEvents = new TimelineEventCachedEndpoint(this, WithoutCaching.TimelineEvents, Tables.TimelineEvents);
		Users = new UserCachedEndpoint(this, WithoutCaching.Users, Tables.Users);
		UserInvitations = new UserInvitationCachedEndpoint(this, WithoutCaching.UserInvitations, Tables.UserInvitations);
		UserRoles = new UserRoleCachedEndpoint(this, WithoutCaching.UserRoles, Tables.UserRoles);
		UserTypes = new UserTypeCachedEndpoint(this, WithoutCaching.UserTypes, Tables.UserTypes);
		UtbmsCodes = new UtbmsCodeCachedEndpoint(this, WithoutCaching.UtbmsCodes, Tables.UtbmsCodes);
		UtbmsSets = new UtbmsSetCachedEndpoint(this, WithoutCaching.UtbmsSets, Tables.UtbmsSets);
		WebHooks = new WebHookCachedEndpoint(this, WithoutCaching.WebHooks, Tables.WebHooks);

		// Folders are found or created below a contact, a matter or another folder, so this needs
		// the three endpoints built above.
		FindOrCreateFolder = new FindOrCreateFolderCachedOperation(Contacts, Matters, Folders, WithoutCaching.Folders, Tables.Folders);
	}

	/// <summary>The client underneath, for calls that bypass the local store.</summary>
	public ApiClient WithoutCaching { get; }

	/// <summary>
	/// The same context the table accessors were built from.
	/// </summary>
	public StorageContext Context { get; }

	/// <summary>
	/// Protected, so only this class and its subclasses reach the accessors; outside code goes
	/// through the endpoints.
	/// </summary>
	protected TableAccessorProvider Tables { get; }

	/// <summary>
	/// Read through on every access, so it always reflects the raw client's current shard.
	/// </summary>
	public Shard Shard => WithoutCaching.Shard;

	/// <summary>
	/// Each property is assigned once in the constructor and never replaced. These are the cached
	/// counterparts; the raw endpoints stay reachable through WithoutCaching.
	/// </summary>
	public ActivityDescriptionCachedEndpoint ActivityDescriptions { get; }
	public ActivityCachedEndpoint Activities { get; }
	public ActivityRateCachedEndpoint ActivityRates { get; }
	public AllocationCachedEndpoint Allocations { get; }
	public BankAccountCachedEndpoint BankAccounts { get; }
	public BankTransactionCachedEndpoint BankTransactions { get; }
	public BillCachedEndpoint Bills { get; }
	public BillThemeCachedEndpoint BillThemes { get; }
	public BulkActionCachedEndpoint BulkActions { get; }
	public CalendarCachedEndpoint Calendars { get; }
	public CalendarEntryCachedEndpoint CalendarEntries { get; }
	public CalendarEntryEventTypeCachedEndpoint CalendarEntryEventTypes { get; }
	public ClientPortalCachedEndpoint ClientPortals { get; }
	public CommunicationCachedEndpoint Communications { get; }
	public ContactCachedEndpoint Contacts { get; }
	public ConversationCachedEndpoint Conversations { get; }
	public ConversationMessageCachedEndpoint ConversationMessages { get; }
	public CreditCardCachedEndpoint CreditCards { get; }
	public CreditMemoCachedEndpoint CreditMemos { get; }
	public CurrencyCachedEndpoint Currencies { get; }
	public CustomActionCachedEndpoint CustomActions { get; }
	public CustomFieldDefinitionCachedEndpoint CustomFieldDefinitions { get; }
	public CustomFieldDefinitionSetCachedEndpoint CustomFieldDefinitionSets { get; }
	public DamageCachedEndpoint Damages { get; }
	public DocumentAutomationCachedEndpoint DocumentAutomations { get; }
	public DocumentCategoryCachedEndpoint DocumentCategories { get; }
	public DocumentCommentCachedEndpoint DocumentComments { get; }
	public DocumentCachedEndpoint Documents { get; }
	public DocumentTemplateCachedEndpoint DocumentTemplates { get; }
	public ExpenseCategoryCachedEndpoint ExpenseCategories { get; }
	public FixedFeeCategoryCachedEndpoint FixedFeeCategories { get; }
	public FolderCachedEndpoint Folders { get; }
	public GroupCachedEndpoint Groups { get; }
	public ImportDetailCachedEndpoint ImportDetails { get; }
	public LineItemCachedEndpoint LineItems { get; }
	public MatterCachedEndpoint Matters { get; }
	public MatterStageCachedEndpoint MatterStages { get; }
	public MedicalRecordCachedEndpoint MedicalRecords { get; }
	public NoteCachedEndpoint Notes { get; }
	public PaymentCachedEndpoint Payments { get; }
	public PracticeAreaCachedEndpoint PracticeAreas { get; }
	public RelationshipCachedEndpoint Relationships { get; }
	public ReminderCachedEndpoint Reminders { get; }
	public TagCachedEndpoint Tags { get; }
	public TaskCalendarCachedEndpoint TaskCalendars { get; }
	public TaskCachedEndpoint Tasks { get; }
	public TaskTemplateCachedEndpoint TaskTemplates { get; }
	public TaskTemplateListCachedEndpoint TaskTemplateLists { get; }
	public TaskTypeCachedEndpoint TaskTypes { get; }
	public TextSnippetCachedEndpoint TextSnippets { get; }
	public TimelineEventCachedEndpoint TimelineEvents { get; }
	public UserCachedEndpoint Users { get; }
	public UserInvitationCachedEndpoint UserInvitations { get; }
	public UserRoleCachedEndpoint UserRoles { get; }
	public UserTypeCachedEndpoint UserTypes { get; }
	public UtbmsCodeCachedEndpoint UtbmsCodes { get; }
	public UtbmsSetCachedEndpoint UtbmsSets { get; }
	public WebHookCachedEndpoint WebHooks { get; }

	/// <summary>
	/// Built last in the constructor from the cached Contacts, Matters and Folders endpoints, plus
	/// the raw Folders endpoint and the folder table.
	/// </summary>
	public FindOrCreateFolderCachedOperation FindOrCreateFolder { get; }

	/// <summary>
	/// Like the client's own, a new endpoint on every call, scoped to the given client portal; all
	/// of them share the one client portal message table.
	/// </summary>
	public ClientPortalMessageCachedEndpoint ClientPortalMessages(long ClientPortalId) =>
		new(this, WithoutCaching.ClientPortalMessages(ClientPortalId), Tables.ClientPortalMessages);

	/// <summary>
	/// Passes straight to the raw client; no table is consulted here.
	/// </summary>
	public string GetViewUri(object Input) => WithoutCaching.GetViewUri(Input);
}
