/*
 * Supplies three of the four model-setup steps that OnModelCreating.All runs in order: Entities
 * maps each storage type to its table name, Indexes adds single-column indexes, and SeedData
 * writes fixed rows into the readme and settings tables. SeedData's rows need the keys that
 * PrimaryKeys sets on both tables, and their negative Ids keep them apart from rows cached from
 * the service. Setting rows take their names and values from the DatabaseSettings constants, so
 * the database records the schema version that created it and the build date of the schema.
 */
using Microsoft.EntityFrameworkCore;
using CYNOVIA.Clio.Entities.Storage;
namespace CYNOVIA.Clio.Caching;
public static partial class StorageContextHelper
{
    /// <summary>Entity Framework <see cref="DbContext"/> Options and Configuration.</summary>
    public static partial class OnModelCreating
    {
        /// <summary>
        /// Seeds or updates the data into the database.
        /// Most data fields are defined by the API and are set to reasonable defaults,
        /// but this populates data required for defining schema/indexes/ect.
        /// </summary>
        /// <param name="ModelBuilder">
        /// The builder used to construct the model for this context.
        /// </param>
        /// <remarks>
        /// Follow these rules in the future when adding additional data:
        /// - populate all defaults
        /// - use Negative ID numbers to be definitive these are not used by the REST API
        /// - idempotent as this method is expected to be ran repeatedly
        /// </remarks>
        public static void SeedData(ModelBuilder ModelBuilder)
        {
            // One warning row is seeded into the readme table so that anyone opening the database
            // sees it.
            var StorageSettings = new ReadMeStorage[]
            {
                new()
                {
                    // Seed rows need an explicit key because Id is never generated; -1 follows the
                    // negative-Id rule in the remarks.
                    Id = -1,
                    Subject = "DO NOT ALTER THIS DATABASE IN ANY WAY",
                    Message = "Any changes to this database may be deleted at any time.  Store custom tables/stored procedures in an alternate database that calls tables in this database.",
                },
            };
            // HasData makes these rows part of the model, so EF Core adds or updates them through
            // migrations or database creation instead of inserting them on every run, which keeps
            // this method idempotent.
            ModelBuilder.Entity<ReadMeStorage>().HasData(StorageSettings);

            // Two setting rows share one table: CurrentVersion fills StringValue and ModifiedDate
            // fills DateValue, so each row uses only the value column that matches its type.
            var DatabaseSettings = new DatabaseSettingStorage[]
            {
                new()
                {
                    // Ids -1 and -2 must stay distinct within the table; a new setting takes the
                    // next unused negative number, for example -3.
                    Id = -1,
                    Name = global::CYNOVIA.Clio.Entities.Storage.DatabaseSettings.CurrentVersion.Name,
                    StringValue = global::CYNOVIA.Clio.Entities.Storage.DatabaseSettings.CurrentVersion.Value,
                },
                new()
                {
                    Id = -2,
                    Name = global::CYNOVIA.Clio.Entities.Storage.DatabaseSettings.ModifiedDate.Name,
                    DateValue = global::CYNOVIA.Clio.Entities.Storage.DatabaseSettings.ModifiedDate.Value,
                }
            };
            // ModifiedDate's value is the assembly build date, so each new build changes this
            // seeded row and the model no longer matches the previous build's.
            ModelBuilder.Entity<DatabaseSettingStorage>().HasData(DatabaseSettings);
        }

        /// <summary>Configures Indexes on <see cref="StorageContext"/> Entities.</summary>
        public static void Indexes(ModelBuilder ModelBuilder)
        {
            // Property names are given as strings, so a renamed property is not caught by the
            // compiler; each index covers one column, so a lookup filtered on Bill_Id, such as one
            // bill's activities, need not scan the whole table.
            ModelBuilder.Entity<ActivityStorage>().HasIndex("Bill_Id");
            ModelBuilder.Entity<DocumentStorage>().HasIndex("Parent_Id");
            ModelBuilder.Entity<FolderStorage>().HasIndex("Parent_Id");
            ModelBuilder.Entity<LineItemStorage>().HasIndex("Bill_Id");
            // Matters get three separate indexes rather than one composite, so a filter on
            // Client_Id, Status or Description alone can each use its own.
            ModelBuilder.Entity<MatterStorage>().HasIndex("Client_Id");
            ModelBuilder.Entity<MatterStorage>().HasIndex("Status");
            ModelBuilder.Entity<MatterStorage>().HasIndex("Description");
        }

        /// <summary>Configures base type mapping on <see cref="StorageContext"/> Entities.</summary>
        /// <param name="ModelBuilder">
        /// The builder used to construct the model for this context.
        /// </param>
        public static void Entities(ModelBuilder ModelBuilder)
        {
            // These names are the table names in the database, so changing one changes the table
            // that type is stored in; the two bookkeeping tables carry leading underscores to set
            // them apart from the cached data tables.
            ModelBuilder.Entity<ReadMeStorage>().ToTable("___READMEFIRST___");
            ModelBuilder.Entity<DatabaseSettingStorage>().ToTable("__DatabaseSettings");
            ModelBuilder.Entity<ActivityDescriptionStorage>().ToTable("ActivityDescriptions");
            ModelBuilder.Entity<ActivityRateStorage>().ToTable("ActivityRates");
            ModelBuilder.Entity<ActivityStorage>().ToTable("Activities");
            ModelBuilder.Entity<AllocationStorage>().ToTable("Allocations");
            ModelBuilder.Entity<BankAccountStorage>().ToTable("BankAccounts");
            ModelBuilder.Entity<BillStorage>().ToTable("Bills");
            ModelBuilder.Entity<BillThemeStorage>().ToTable("BillThemes");
            ModelBuilder.Entity<BulkActionStorage>().ToTable("BulkActions");
            ModelBuilder.Entity<CalendarEntryStorage>().ToTable("CalendarEntries");
            ModelBuilder.Entity<CalendarStorage>().ToTable("Calendars");
            ModelBuilder.Entity<CommunicationStorage>().ToTable("Communications");
            ModelBuilder.Entity<ContactStorage>().ToTable("Contacts");
            ModelBuilder.Entity<ConversationMessageStorage>().ToTable("ConversationMessages");
            ModelBuilder.Entity<ConversationStorage>().ToTable("Conversations");
            ModelBuilder.Entity<CreditCardStorage>().ToTable("CreditCards");
            ModelBuilder.Entity<CurrencyStorage>().ToTable("Currencies");
            ModelBuilder.Entity<CustomActionStorage>().ToTable("CustomActions");
            ModelBuilder.Entity<CustomFieldDefinitionStorage>().ToTable("CustomFieldDefinitions");
            // The table name differs from the type name here: CustomFieldGroupStorage is stored in
            // CustomFieldSets.
            ModelBuilder.Entity<CustomFieldGroupStorage>().ToTable("CustomFieldSets");
            ModelBuilder.Entity<DocumentAutomationStorage>().ToTable("DocumentAutomations");
            ModelBuilder.Entity<DocumentCategoryStorage>().ToTable("DocumentCategories");
            ModelBuilder.Entity<DocumentCommentStorage>().ToTable("DocumentComments");
            ModelBuilder.Entity<DocumentStorage>().ToTable("Documents");
            ModelBuilder.Entity<DocumentTemplateStorage>().ToTable("DocumentTemplates");
            ModelBuilder.Entity<ExpenseCategoryStorage>().ToTable("ExpenseCategories");
            ModelBuilder.Entity<FixedFeeCategoryStorage>().ToTable("FixedFeeCategories");
            ModelBuilder.Entity<FolderStorage>().ToTable("Folders");
            ModelBuilder.Entity<GroupStorage>().ToTable("Groups");
            ModelBuilder.Entity<LineItemStorage>().ToTable("LineItems");
            ModelBuilder.Entity<MatterStorage>().ToTable("Matters");
            ModelBuilder.Entity<NoteStorage>().ToTable("Notes");
            ModelBuilder.Entity<PracticeAreaStorage>().ToTable("PracticeAreas");
            ModelBuilder.Entity<RelationshipStorage>().ToTable("Relationships");
            ModelBuilder.Entity<ReminderStorage>().ToTable("Reminders");
            ModelBuilder.Entity<TaskCalendarStorage>().ToTable("TaskCalendars");
            ModelBuilder.Entity<TaskStorage>().ToTable("Tasks");
            ModelBuilder.Entity<TaskTemplateListStorage>().ToTable("TaskTemplateLists");
            ModelBuilder.Entity<TaskTemplateStorage>().ToTable("TaskTemplates");
            ModelBuilder.Entity<TaskTypeStorage>().ToTable("TaskTypes");
            ModelBuilder.Entity<TextSnippetStorage>().ToTable("TextSnippets");
            ModelBuilder.Entity<UserInvitationStorage>().ToTable("UserInvitations");
            ModelBuilder.Entity<UserRoleStorage>().ToTable("UserRoles");
            ModelBuilder.Entity<UserStorage>().ToTable("Users");
            ModelBuilder.Entity<UserTypeStorage>().ToTable("UserTypes");
            ModelBuilder.Entity<UtbmsCodeStorage>().ToTable("UtbmsCodes");
            ModelBuilder.Entity<UtbmsSetStorage>().ToTable("UtbmsSets");
            // A storage type added here also needs an entry in the list in PrimaryKeys, which
            // holds the same types, or it gets no key from that step.
            ModelBuilder.Entity<WebHookStorage>().ToTable("WebHooks");
        }
    }
}
