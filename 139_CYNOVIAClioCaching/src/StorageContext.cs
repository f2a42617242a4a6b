/*
 * An Entity Framework Core DbContext whose model configuration comes from a shared helper and
 * which exposes one DbSet per stored entity type. Each set property calls Set<T>() on access
 * instead of holding a field. Clone builds a new context from the same options, so it has its own
 * change tracker over the same database configuration.
 */
using CYNOVIA.Clio.Entities.Storage;
using Microsoft.EntityFrameworkCore;

namespace CYNOVIA.Clio.Caching;

public class StorageContext : DbContext
{
	/// <summary>
	/// Options are kept so Clone can build a new context with the same settings that were passed to
	/// the base constructor.
	/// </summary>
	public StorageContext(DbContextOptions<StorageContext> Options) : base(Options)
	{
		this.Options = Options;
	}

	protected DbContextOptions<StorageContext> Options { get; }

	protected override void OnModelCreating(ModelBuilder modelBuilder)
	{
		// The base call runs first, then the helper applies the entity configuration; this class
		// adds no mappings beyond what EF Core infers from the set properties.
		base.OnModelCreating(modelBuilder);

		StorageContextHelper.OnModelCreating.All(modelBuilder);
	}

	/// <summary>
	/// The clone shares no tracked entities with this context: changes pending here are not seen by
	/// it and must be saved separately. A DbContext must not be used from two threads at once, so
	/// concurrent work needs a context of its own, such as a clone.
	/// </summary>
	public StorageContext Clone()
	{
		var Result = new StorageContext(Options);

		return Result;
	}

	/// <summary>
	/// Each property below returns Set&lt;T&gt;() for its storage type. EF Core adds these types to
	/// the model because they are exposed as DbSet properties, so removing a property can drop its
	/// type from the model unless the helper configures it.
	/// </summary>
	public DbSet<ReadMeStorage> ReadMes => Set<ReadMeStorage>();

	public DbSet<DatabaseSettingStorage> DatabaseSettings => Set<DatabaseSettingStorage>();

	public DbSet<ActivityDescriptionStorage> ActivityDescriptions => Set<ActivityDescriptionStorage>();

	public DbSet<ActivityStorage> Activities => Set<ActivityStorage>();

	public DbSet<ActivityRateStorage> ActivityRates => Set<ActivityRateStorage>();

	public DbSet<AllocationStorage> Allocations => Set<AllocationStorage>();

	public DbSet<BankAccountStorage> BankAccounts => Set<BankAccountStorage>();

	public DbSet<BankTransactionStorage> BankTransactions => Set<BankTransactionStorage>();

	public DbSet<BillStorage> Bills => Set<BillStorage>();

	public DbSet<BillThemeStorage> BillThemes => Set<BillThemeStorage>();

	public DbSet<BulkActionStorage> BulkActions => Set<BulkActionStorage>();

	public DbSet<CalendarStorage> Calendars => Set<CalendarStorage>();

	public DbSet<CalendarEntryStorage> CalendarEntries => Set<CalendarEntryStorage>();

	public DbSet<CalendarEntryEventTypeStorage> CalendarEntryEventTypes =>
		Set<CalendarEntryEventTypeStorage>();

	public DbSet<ClientPortalStorage> ClientPortals => Set<ClientPortalStorage>();

	public DbSet<ClientPortalMessageStorage> ClientPortalMessages => Set<ClientPortalMessageStorage>();

	public DbSet<CommunicationStorage> Communications => Set<CommunicationStorage>();

	public DbSet<ContactStorage> Contacts => Set<ContactStorage>();

	public DbSet<ConversationStorage> Conversations => Set<ConversationStorage>();

	public DbSet<ConversationMessageStorage> ConversationMessages =>
		Set<ConversationMessageStorage>();

	public DbSet<CreditCardStorage> CreditCards => Set<CreditCardStorage>();

	public DbSet<CreditMemoStorage> CreditMemos => Set<CreditMemoStorage>();

	public DbSet<CurrencyStorage> Currencies => Set<CurrencyStorage>();

	public DbSet<CustomActionStorage> CustomActions => Set<CustomActionStorage>();

	public DbSet<CustomFieldDefinitionStorage> CustomFieldDefinitions =>
		Set<CustomFieldDefinitionStorage>();

	/// <summary>
	/// The property is named CustomFieldSets but serves CustomFieldGroupStorage.
	/// </summary>
	public DbSet<CustomFieldGroupStorage> CustomFieldSets => Set<CustomFieldGroupStorage>();

	public DbSet<DamageStorage> Damages => Set<DamageStorage>();

	public DbSet<DocumentAutomationStorage> DocumentAutomations =>
		Set<DocumentAutomationStorage>();

	public DbSet<DocumentCategoryStorage> DocumentCategories => Set<DocumentCategoryStorage>();

	public DbSet<DocumentStorage> Documents => Set<DocumentStorage>();

	public DbSet<DocumentTemplateStorage> DocumentTemplates => Set<DocumentTemplateStorage>();

	public DbSet<DocumentVersionStorage> DocumentVersions => Set<DocumentVersionStorage>();

	public DbSet<ExpenseCategoryStorage> ExpenseCategories => Set<ExpenseCategoryStorage>();

	public DbSet<FixedFeeCategoryStorage> FixedFeeCategories => Set<FixedFeeCategoryStorage>();

	public DbSet<FolderStorage> Folders => Set<FolderStorage>();

	public DbSet<GroupStorage> Groups => Set<GroupStorage>();

	public DbSet<ImportDetailStorage> ImportDetails => Set<ImportDetailStorage>();

	public DbSet<LineItemStorage> LineItems => Set<LineItemStorage>();

	public DbSet<MatterStorage> Matters => Set<MatterStorage>();

	public DbSet<MatterStageStorage> MatterStages => Set<MatterStageStorage>();

	public DbSet<MedicalRecordStorage> MedicalRecords => Set<MedicalRecordStorage>();

	public DbSet<NoteStorage> Notes => Set<NoteStorage>();

	public DbSet<PaymentStorage> Payments => Set<PaymentStorage>();

	public DbSet<PracticeAreaStorage> PracticeAreas => Set<PracticeAreaStorage>();

	public DbSet<RelationshipStorage> Relationships => Set<RelationshipStorage>();

	public DbSet<ReminderStorage> Reminders => Set<ReminderStorage>();

	public DbSet<TagStorage> Tags => Set<TagStorage>();

	public DbSet<TaskCalendarStorage> TaskCalendars => Set<TaskCalendarStorage>();

	public DbSet<TaskStorage> Tasks => Set<TaskStorage>();

	public DbSet<TaskTemplateStorage> TaskTemplates => Set<TaskTemplateStorage>();

	public DbSet<TaskTemplateListStorage> TaskTemplateLists => Set<TaskTemplateListStorage>();

	public DbSet<TaskTypeStorage> TaskTypes => Set<TaskTypeStorage>();

	public DbSet<TextSnippetStorage> TextSnippets => Set<TextSnippetStorage>();

	public DbSet<TimelineEventStorage> TimelineEvents => Set<TimelineEventStorage>();

	public DbSet<UserInvitationStorage> UserInvitations => Set<UserInvitationStorage>();

	public DbSet<UserStorage> Users => Set<UserStorage>();

	public DbSet<UserRoleStorage> UserRoles => Set<UserRoleStorage>();

	public DbSet<UserTypeStorage> UserTypes => Set<UserTypeStorage>();

	public DbSet<UtbmsCodeStorage> UtbmsCodes => Set<UtbmsCodeStorage>();

	public DbSet<UtbmsSetStorage> UtbmsSets => Set<UtbmsSetStorage>();

	/// <summary>
	/// Adding a stored type means adding a property in this same form.
	/// </summary>
	public DbSet<WebHookStorage> WebHooks => Set<WebHookStorage>();
}
