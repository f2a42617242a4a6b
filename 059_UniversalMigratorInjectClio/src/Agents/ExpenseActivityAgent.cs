/*
 * Sends migrated expense activities to a remote Activities API, one frame at a time, after
 * narrowing the frames with the activity options filter. For each frame it picks an API client for
 * the activity's user and reads the matter, user and expense template ids from the injected maps.
 * It also gathers expense category and UTBMS ids from the tags related to the activity. A frame
 * with no result id yet is added as a new activity, while one with a numeric result id updates
 * that activity. Frames with no client, or whose invoice the options exclude, yield null.
 */
using System.Linq.Expressions;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.Clio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using ExpenseActivityPacket = UniversalMigrator.Storage.ExpenseActivityPacket;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class ExpenseActivityAgent
    : Agent<ExpenseActivityPacket, ActivityJson, Include_ExpenseActivity>
{
    /// <summary>
    /// Lookups are required at construction, set only at init and readable only by this class and
    /// subclasses.
    /// </summary>
    public required Map_Id_To_Result<UserPacket, long> Users
    {
        protected get;
        init;
    }
    
    public required Map_Id_To_Result<MatterPacket, long> Matters
    {
        protected get;
        init;
    }
    
    public required Map_Id_To_Result<ExpenseActivityTemplatePacket, long> ExpenseTemplates
    {
        protected get;
        init;
    }
    
    public required Map_Id_To_Result<ActivityTagPacket, ActivityTagResult> ActivityTags
    {
        protected get;
        init;
    }
    public required Map_ExpenseActivityId_To_ActivityTagId RelatedActivityTags
    {
        protected get;
        init;
    }
    
    protected override IQueryable<Frame<ExpenseActivityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<ExpenseActivityPacket>> DbSet)
        => base.ActionPlanBuilder_ApplyFilter(DbSet)
            .WhereActivityIs(Options);

    protected override async Task<ActivityJson?> InjectItemAsync(Frame<ExpenseActivityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        var Created = default(ActivityJson?);
        var ApiClient = ApiClients.BestOrAny(Input, Input.Final.User.Id);
        
        // Nothing is sent unless a client was found and the options include this activity's
        // invoice; otherwise null is returned.
        var IncludesInvoice = Options.Includes_Invoice(Input.Final.ArInvoice.Id);

        if (ApiClient is not null && IncludesInvoice)
        {
            var Categories = new List<long?>();
            var Expenses = new List<long?>();

            // Each related tag adds its category value and UTBMS value, or null, to the two lists.
            foreach (var TagId in RelatedActivityTags.Key_To_Values[Input.Id])
            {
                var Tag = ActivityTags.Id_To_Value.GetOrThrow(TagId, FrameExceptions.MissingActivityTag);

                Categories.Add(Tag.ExpenseCategories?.Values?.AsNullable());
                Expenses.Add(Tag.UtbmsExpenses?.Values?.AsNullable());
            }

            // Dropping nulls lets FirstOrDefault take the first tag that has a value, e.g.
            // categories [null, 7] become [7] and 7 is used.
            Categories = Categories.SkipNulls().ToList();
            Expenses = Expenses.SkipNulls().ToList();
            
            var MatterId = StorageAccess.GetIfPresentOrThrow(
                Input,
                Matters,
                e => e.Final.Parent.Id,
                e => e.Final.Parent.Id);           
                        
            var UserId = StorageAccess.GetIfPresentOrThrow(
                Input,
                Users,
                e => e.Final.User.Id,
                e => e.Final.User.Id);           
            
            var TemplateId = StorageAccess.GetIfPresentOrThrow(
                Input,
                ExpenseTemplates,
                e => e.Final.ExpenseActivityTemplate.Id,
                e => e.Final.ExpenseActivityTemplate.Id);           
            
            var Add = new UnspecifiedExpenseActivityRequest
                {
                    User_Id = UserId,
                    Matter_Id = MatterId,
                    Expense_Category_Id = TemplateId ?? Categories.FirstOrDefault(),
                    Utbms_Expense_Id = Expenses.FirstOrDefault(),
                    Non_Billable = !Input.Final.IsBillable,
                    Date = Input.Final.Date ?? MigrationStartedAt.Value,
                    Note = Input.Final.SubjectAndDescription_Computed(),
                    Price = Input.Final.Total.Override
                };

            // A non-billable activity linked to an invoice keeps its original price only as text
            // in the note and is sent with a price of zero.
            if (!Input.Final.IsBillable && Input.Final.ArInvoice.Id.IsNotBlank())
            {
                Add.Note += $"\n\nMISSING TIMEKEEPER | ORIGINAL RATE OF {Add.Price.Value}";
                Add.Price = decimal.Zero;
            }
            
            // Blank result id means create; a result id that parses to a long updates that
            // activity; any other result id throws.
            if (Input.Result.Id.IsBlank())
            {               
                Created = await ApiClient.WithoutCaching.Activities.AddItem
                    .ByData(Add)
                    .AsDataOrExceptionAsync();
            }
            else if (Input.Result.Id.Parse().AsLong().TryGetValue(out var Id))
            {
                Created = await ApiClient.WithoutCaching.Activities.UpdateItem
                    .WithId(Id)
                    .ByData(Add)
                    .AsDataOrExceptionAsync();
            }
            else
                throw new UnparsableResultIdException();
        }
        
        return Created;
    }
}
