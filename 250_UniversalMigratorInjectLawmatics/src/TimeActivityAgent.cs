/*
 * Sends each time entry that is linked to an invoice to the target API as a time activity. The
 * filter drops entries whose invoice id is Nil.Constant before injection. For each remaining
 * frame, the matter, user and invoice ids are translated through the injected id maps. Computed
 * duration, amount and date values are turned into a TimeActivityCommand. That command is upserted
 * under the frame's result id.
 */
using System.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents
{
    internal class TimeActivityAgent : Agent<TimeActivityPacket, Include_TimeActivity, JsonBase>
    {
        #region Agent Setup

        [Inject]
        public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }

        [Inject]
        public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }

        [Inject]
        public required Map_Id_To_Result<ArInvoicePacket, string> Invoices { protected get; init; }

        [Inject]
        public required Map_Id_To_Result<TimeActivityTemplatePacket, string> Templates { protected get; init; }

        #endregion

        /// <summary>
        /// The base filter runs first, so this only narrows its result to frames whose invoice id
        /// is not Nil.Constant.
        /// </summary>
        protected override IQueryable<Frame<TimeActivityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TimeActivityPacket>> DbSet)
            => base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.ArInvoice.Id != Nil.Constant); 

        protected override async Task<JsonBase> InjectItemAsync(Frame<TimeActivityPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
        {
            // A missing matter mapping throws, because the activity is always attached to a
            // matter. A null user lookup falls back to the authenticated context user.
            var Contactable_Id = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Parent.Id);
            var User_Id = StorageAccess.GetIfPresentOrThrow(Input, Users, x => x.Final.User.Id) ?? AgentContext.User.Id;
            var ArInvoice_Id = StorageAccess.GetIfPresentOrThrow(Input, Invoices, x => x.Final.ArInvoice.Id);

            Input.Final.Values_Computed(out var Duration, out var Amount, out var Cost);
            var Completed_At = GetCompletedAt(Input.Final.Date_Computed(), Input.Final.Duration);

            // Rate_Cents scales the amount to cents, and the cast truncates, so 12.345 becomes
            // 1234. Duration is expressed in decimal hours, so 90 minutes gives 1.5. Started_At
            // uses the computed date, while Completed_At is derived from that date and the entry's
            // duration.
            var Command = new TimeActivityCommand() 
            {
                Completed_At = Completed_At, 
                Contactable_Id = Contactable_Id,
                Contactable_Type = JsonType.Matter,
                User_Id = User_Id,
                Started_At = Input.Final.Date_Computed().ToOptional().NotNullable(),
                Description = Input.Final.SubjectAndDescription_Computed(),
                Billable = Input.Final.IsBillable,
                Rate_Cents = (long)(Amount * 100M),
                Duration = (decimal)Duration.TotalHours
            }.WithMeta(Input.Final, Users);

            // Final fix for ownership
            Command = Fix(Command, User_Id);

            // The returned JsonBase becomes the agent's output for this frame.
            return await AgentContext.ApiClient.TimeActivity.UpsertItemAsync(Input.Result.Id, Command);
        }
    }
}
