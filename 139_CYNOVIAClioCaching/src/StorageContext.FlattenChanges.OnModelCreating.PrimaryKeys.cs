/*
 * Gives each cached entity type in one list a primary key on its Id property and marks that key as
 * never generated by the database, so a row keeps the Id set on it before saving. It is one of the
 * four steps OnModelCreating.All runs, after Entities has mapped the tables and before Indexes and
 * SeedData.
 */
using Microsoft.EntityFrameworkCore;
using CYNOVIA.Clio.Entities.Storage;
namespace CYNOVIA.Clio.Caching;
public static partial class StorageContextHelper
{
    /// <summary>Entity Framework <see cref="DbContext"/> Options and Configuration.</summary>
    public static partial class OnModelCreating
    {
        /// <summary>Configures Primary Index on <see cref="StorageContext"/> Entities.</summary>
        /// <param name="ModelBuilder">
        /// The builder used to construct the model for this context.
        /// </param>
        public static void PrimaryKeys(ModelBuilder ModelBuilder)
        {
            // Every entity type that needs a key must be listed here, the two bookkeeping tables
            // included; a type left out gets no key from this method, and SeedData's HasData calls
            // for ReadMeStorage and DatabaseSettingStorage need those two to have one.
            List<Type> MissingPrimaryKeyTables =
            [
                typeof(ReadMeStorage),
                typeof(DatabaseSettingStorage),

                typeof(ActivityDescriptionStorage),
                typeof(ActivityRateStorage),
                typeof(ActivityStorage),
                typeof(AllocationStorage),
                typeof(BankAccountStorage),
                typeof(BillStorage),
                typeof(BillThemeStorage),
                typeof(BulkActionStorage),
                typeof(CalendarEntryStorage),
                typeof(CalendarStorage),
                typeof(CommunicationStorage),
                typeof(ContactStorage),
                typeof(ConversationMessageStorage),
                typeof(ConversationStorage),
                typeof(CreditCardStorage),
                typeof(CurrencyStorage),
                typeof(CustomActionStorage),
                typeof(CustomFieldDefinitionStorage),
                typeof(CustomFieldGroupStorage),
                typeof(DocumentAutomationStorage),
                typeof(DocumentCategoryStorage),
                typeof(DocumentCommentStorage),
                typeof(DocumentStorage),
                typeof(DocumentTemplateStorage),
                typeof(ExpenseCategoryStorage),
                typeof(FixedFeeCategoryStorage),
                typeof(FolderStorage),
                typeof(GroupStorage),
                typeof(LineItemStorage),
                typeof(MatterStorage),
                typeof(NoteStorage),
                typeof(PracticeAreaStorage),
                typeof(RelationshipStorage),
                typeof(ReminderStorage),
                typeof(TaskCalendarStorage),
                typeof(TaskStorage),
                typeof(TaskTemplateListStorage),
                typeof(TaskTemplateStorage),
                typeof(TaskTypeStorage),
                typeof(TextSnippetStorage),
                typeof(UserInvitationStorage),
                typeof(UserRoleStorage),
                typeof(UserStorage),
                typeof(UserTypeStorage),
                typeof(UtbmsCodeStorage),
                typeof(UtbmsSetStorage),
                typeof(WebHookStorage),
            ];

            // The same two calls run for every type, so all listed tables share one key rule.
            foreach (var EntityType in MissingPrimaryKeyTables)
            {
                // The key is named by string, so each listed type's key property must be called
                // Id, and a renamed property is not caught by the compiler.
                ModelBuilder.Entity(EntityType).HasKey("Id");
                // With generation turned off, the value set on the entity is inserted as is, so
                // Ids taken from the service are kept, and the negative seed Ids in SeedData stay
                // clear of them.
                ModelBuilder.Entity(EntityType).Property("Id").ValueGeneratedNever();
            }
        }
    }
}
