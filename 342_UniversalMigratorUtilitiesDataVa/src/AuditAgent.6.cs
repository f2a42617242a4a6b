using System.Collections.Immutable;
using System.Linq.Expressions;
using App.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Utilities.DataValidation.Agents
{
    internal sealed partial class AuditAgent : Agent<Include_Any>
    {
        /// <summary>
        /// Runs every data-quality check in a fixed order and yields a single report holding all
        /// results, so a caller gets nothing until every check has finished.
        /// </summary>
        public async IAsyncEnumerable<object?> ExecuteAsync()
        {
            // The order of additions here is the order of checks in the report, so inserting or
            // moving a call changes how the report reads.
            List<DataValidationCheck> checks = [];

            using MigrationDbContext _ = ContextFactory();

            // User (UserPacket)
            checks.Add(
                await StatusAsync<UserPacket>(_, MigrationDbContextTables.UserPacket, StringTable.GetString66(),
                    Token).DefaultAwait());
            // Users are checked for status and then reference codes; user categories get their own
            // code check and a utilization check.
            checks.Add(
                await ReferenceCodesAsync<UserPacket>(_, MigrationDbContextTables.UserPacket,
                    StringTable.GetString67(), Token).DefaultAwait());
            // Categories are checked for codes before utilization, matching the order used for
            // practice areas and matter stages.
            checks.Add(
                await ReferenceCodesAsync<UserCategoryPacket>(_, MigrationDbContextTables.UserCategoryPacket,
                    StringTable.GetString68(), Token).DefaultAwait());
            checks.Add(
                await UserCategories_UtilizationAsync(_, Token).DefaultAwait());

            // Contact
            checks.Add(
                await ReferenceCodesAsync<ContactPacket>(_, MigrationDbContextTables.ContactPacket,
                    StringTable.GetString69(), Token).DefaultAwait());
            // The contact name checks are split into companies and people, so each kind is
            // reported separately.
            checks.Add(
                await Contacts_CompanyNamesAsync(_, Token).DefaultAwait());
            checks.Add(
                await Contacts_PeopleNamesAsync(_, Token).DefaultAwait());
            checks.Add(
                await Contacts_NonClientAsync(_, Token).DefaultAwait());

            // Matter (MatterPacket)
            checks.Add(
                await StatusAsync<MatterPacket>(_, MigrationDbContextTables.MatterPacket, StringTable.GetString70(),
                    Token).DefaultAwait());
            // Matters use a dedicated reference code check instead of the generic one used for the
            // other tables.
            checks.Add(
                await Matters_ReferenceCodesAsync(_, Token).DefaultAwait());
            checks.Add(
                await Matters_NoClientAsync(_, Token).DefaultAwait());
            checks.Add(
                await Matters_NoSubjectOrDescriptionAsync(_, Token).DefaultAwait());
            checks.Add(
                await ReferenceCodesAsync<PracticeAreaPacket>(_, MigrationDbContextTables.PracticeAreaPacket,
                    StringTable.GetString71(), Token).DefaultAwait());
            // The selector pulls the category id out of each matter; the null-forgiving operator
            // assumes the practice area is present wherever this expression is evaluated.
            checks.Add(
                await MatterCategoryUtilizationAsync<PracticeAreaPacket>(_, MigrationDbContextTables.PracticeAreaPacket,
                    StringTable.GetString72(), m => m.Final.PracticeArea!.Id, Token).DefaultAwait());
            checks.Add(
                await ReferenceCodesAsync<MatterStagePacket>(_, MigrationDbContextTables.MatterStagePacket,
                    StringTable.GetString73(), Token).DefaultAwait());
            // Same pattern as practice areas, with the stage id taken from each matter.
            checks.Add(
                await MatterCategoryUtilizationAsync<MatterStagePacket>(_, MigrationDbContextTables.MatterStagePacket,
                    StringTable.GetString74(), m => m.Final.MatterStage!.Id, Token).DefaultAwait());

            // Roles
            List<RoleCount> roles = await ParticipatingRolesAsync(_, Token).DefaultAwait();
            // The roles are queried once above and shared by both role checks, so users and
            // contacts are judged against the same snapshot.
            checks.Add(RolesCheck(MigrationDbContextTables.UserPacket, StringTable.GetString75(),
                StringTable.GetString76(), roles));
            checks.Add(RolesCheck(MigrationDbContextTables.ContactPacket, StringTable.GetString77(),
                StringTable.GetString78(), roles));

            // Files (DocumentPacket)
            checks.Add(
                await ReferenceCodesAsync<DocumentCategoryPacket>(_, MigrationDbContextTables.DocumentCategoryPacket,
                    StringTable.GetString79(), Token).DefaultAwait());
            checks.Add(
                await Documents_CategoriesAsync(_, Token).DefaultAwait());
            checks.Add(
                await Documents_NoFolderAsync(_, Token).DefaultAwait());
            checks.Add(
                await Documents_DuplicateNamesAsync(_, Token).DefaultAwait());
            checks.Add(
                await Documents_NoNameAsync(_, Token).DefaultAwait());
            checks.Add(
                await Documents_ExtensionsAsync(_, Token).DefaultAwait());

            // Files (VersionPacket)
            checks.Add(
                await Versions_SharedPathsAsync(_, Token).DefaultAwait());
            checks.Add(
                await Versions_NoContentAsync(_, Token).DefaultAwait());
            checks.Add(
                await Versions_ExtensionMismatchAsync(_, Token).DefaultAwait());

            // Signatures
            checks.Add(
                await SignAsync<TimeActivityPacket>(_, MigrationDbContextTables.TimeActivityPacket,
                    StringTable.GetString80(), StringTable.GetString81(), m => m.Final.Total.Override,
                    Token).DefaultAwait());
            // Each activity type gets a sign check and then a billed check; time, expense and fee
            // follow the same pair.
            checks.Add(
                await BilledActivityAsync<TimeActivityPacket>(_, MigrationDbContextTables.TimeActivityPacket,
                    StringTable.GetString82(), Token).DefaultAwait());
            checks.Add(
                await SignAsync<ExpenseActivityPacket>(_, MigrationDbContextTables.ExpenseActivityPacket,
                    StringTable.GetString80(), StringTable.GetString83(), m => m.Final.Total.Override,
                    Token).DefaultAwait());
            checks.Add(
                await BilledActivityAsync<ExpenseActivityPacket>(_, MigrationDbContextTables.ExpenseActivityPacket,
                    StringTable.GetString84(), Token).DefaultAwait());
            checks.Add(
                await SignAsync<FeeActivityPacket>(_, MigrationDbContextTables.FeeActivityPacket,
                    StringTable.GetString80(), StringTable.GetString85(), m => m.Final.Total.Override,
                    Token).DefaultAwait());
            checks.Add(
                await BilledActivityAsync<FeeActivityPacket>(_, MigrationDbContextTables.FeeActivityPacket,
                    StringTable.GetString86(), Token).DefaultAwait());
            checks.Add(
                await SignAsync<ArInvoicePacket>(_, MigrationDbContextTables.ArInvoicePacket,
                    StringTable.GetString80(), StringTable.GetString87(),
                    m => m.Final.Total.Override, Token).DefaultAwait());
            // The second invoice check reuses the same sign test on the outstanding balance rather
            // than the total, so each invoice is checked on both amounts.
            checks.Add(
                await SignAsync<ArInvoicePacket>(_, MigrationDbContextTables.ArInvoicePacket,
                    StringTable.GetString88(), StringTable.GetString89(),
                    m => m.Final.Outstanding.Override, Token).DefaultAwait());

            // Custom fields
            foreach (DataValidationCheck check in await CustomFields_ByParentAsync(_, Token).DefaultAwait())
                checks.Add(check);

            // The report is the only item this iterator ever yields; the list is copied into an
            // immutable array so later changes to the local list cannot alter a report already
            // handed out.
            yield return new DataValidationReport { Checks = checks.ToImmutableArray() };
        }
    }
}
