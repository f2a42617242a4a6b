/*
 * Turns fee activities that have no invoice into Lawmatics time activities. The filter override
 * narrows the base query to frames whose invoice id equals NoInvoiceMarker.ZZ. InjectItemAsync
 * then resolves the matter and user to their injected ids through the injected maps and builds a
 * TimeActivityCommand. It passes the command through WithMeta and Fix, then upserts it under the
 * frame's existing result id. The matter map must already hold a result for each fee's parent, or
 * injection throws.
 */
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

internal class FeeActivityAgent : Agent<FeeActivityPacket, Include_FeeActivity, JsonBase>
{
    public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }
    public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }
    public required Map_Id_To_Result<ArInvoicePacket, string> Invoices { protected get; init; }
    public required Map_Id_To_Result<FeeActivityTemplatePacket, string> Templates { protected get; init; }

    protected override IQueryable<Frame<FeeActivityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<FeeActivityPacket>> DbSet)
    {
        IQueryable<Frame<FeeActivityPacket>> BaseFilter = base.ActionPlanBuilder_ApplyFilter(DbSet);

        // Builds on the base filter rather than replacing it, so a frame is injected only if it
        // passes both.
        return BaseFilter.Where(x => x.Final.ArInvoice.Id == NoInvoiceMarker.ZZ);
    }


    protected override async Task<JsonBase> InjectItemAsync(Frame<FeeActivityPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        // The matter is mandatory, and a missing mapping throws. The user is optional: when the
        // lookup returns null, the agent context's user stands in.
        string MatterId = StorageAccess.GetOrThrow<FeeActivityPacket, MatterPacket, string>(Input, Matters, x => x.Final.Parent.Id);
        string UserId = StorageAccess.GetIfPresentOrThrow<FeeActivityPacket, UserPacket, string>(Input, Users, x => x.Final.User.Id) ?? AgentContext.User.Id;

        StorageAccess.GetIfPresentOrThrow< FeeActivityPacket, ArInvoicePacket, string>(Input, Invoices, x => x.Final.ArInvoice.Id);

        ActivityPacketExtensions.Values_Computed(Input.Final, out decimal Hours, out decimal Rate, out decimal Total);

        DateTimeOffset CompletedAt = GetCompletedAt(Input.Final.Date_Computed(), null);

        ApiClient Client = AgentContext.ApiClient;


        // Rate_Flat_Fee is in cents, and the long cast truncates, so a total override of 12.345
        // becomes 1234.5 and then 1234.
        var Command = new TimeActivityCommand
        {
           Completed_At = CompletedAt,

           
           Contactable_Id = MatterId,
           Contactable_Type = JsonType.Matter,

           User_Id = UserId,

           Started_At = Input.Final.Date_Computed().ToOptional().NotNullable(), // Uniquely required
           Description = Input.Final.SubjectAndDescription_Computed(), // Uniquely required

           Billable = Input.Final.IsBillable, 

           Rate_Flat_Fee = (long)(Input.Final.Total.Override * 100),
                     
           Show_Flat_Fee_Duration = false,
        };



        Command = AgentHelpers.WithMeta(Command, Input.Final, Users);
        // Fix receives the command after WithMeta has added its metadata, so it works on the
        // finished command.
        Command = Fix(Command, UserId);

        // Passing the frame's prior result id lets a re-run update the same time activity instead
        // of adding another.
        TimeActivityJson Json = await Client.TimeActivity.UpsertItemAsync(Input.Result.Id, Command).DefaultAwait();

        return Json;
    }
}
