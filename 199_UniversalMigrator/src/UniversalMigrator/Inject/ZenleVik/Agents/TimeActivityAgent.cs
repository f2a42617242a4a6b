/*
 * Sends each unbilled source time activity to the API as a time entry. Matter, user and invoice
 * ids come from in-memory maps of earlier results, and the template comes from a map of final
 * values. Hours are rounded up to tenths before any rate check. Billable entries whose rate times
 * hours differs from the exported total are sent as flat fees. The finished command is upserted
 * under the frame's result id through Concurrent_Http_Requests.
 */
using InMemory = UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class TimeActivityAgent : Agent<TimeActivityPacket, Include_TimeActivity_Unbilled, JsonBase<long>>
{
    public required InMemory.Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }
    public required InMemory.Map_Id_To_Result<UserPacket, long> Users { protected get; init; }
    public required InMemory.Map_Id_To_Result<ArInvoicePacket, long> Invoices { protected get; init; }
    public required InMemory.Map_Id_To_Final<TimeActivityTemplatePacket> Templates { protected get; init; }

    /// <summary>
    /// Adds an unbilled-only condition on top of the base filter, so only unbilled activities reach
    /// InjectItemAsync.
    /// </summary>
    protected override IQueryable<Frame<TimeActivityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TimeActivityPacket>> DbSet) =>
        base.ActionPlanBuilder_ApplyFilter(DbSet).WhereActivityIsUnbilled();
    
    protected override async Task<JsonBase<long>> InjectItemAsync
        (Frame<TimeActivityPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson User)
    {
        long MatterId = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Parent.Id);
        // When the lookup yields no user id, the entry is attributed to the API user making the
        // call.
        long? UserId = StorageAccess.GetIfPresentOrThrow(Input, Users, x => x.Final.User.Id) ?? User.Id;
        var ArInvoiceId = StorageAccess.GetIfPresentOrThrow(Input, Invoices, x => x.Final.ArInvoice.Id);

        var Template = Templates.Id_To_Value.GetIfPresentOrThrow(Input.Final.TimeActivityTemplate.Id, FrameExceptions.MissingTimeActivityTemplate);
        // Takes the first non-blank of the template subject and NoTemplateName, so a null template
        // or a blank subject still yields a name.
        var ActivityName = new[] { Template?.Subject_Computed(), NoTemplateName }.WhereIsNotBlank().Coalesce();

        var IsBillable = Input.Final.IsBillable;

        double Duration = Input.Final.Duration.TotalHours;
        decimal HourlyRate = Input.Final.HourlyRate;
        bool IsFlatFee = false;
        decimal TotalFlatFee = Input.Final.Total.Override;
        // Rounds up to one decimal and then floors at 0.1: 1.23 h becomes 1.3, and 0 or negative
        // hours become 0.1.
        Duration = Math.Round(Duration, 1, MidpointRounding.ToPositiveInfinity);
        if (Duration < 0.1)
            Duration = 0.1;

        Context.Logger.Information("Time activity billable field was false -- but we are setting it anyway.");
        Context.Logger.Information("Exported Rate: {0} hourly", Input.Final.HourlyRate);
        Context.Logger.Information("Imported Rate: {0}", HourlyRate);
        Context.Logger.Information("Imported Hours: {0}", Duration);
        if (IsBillable)
        {
            Context.Logger.Information("Checking for flat fee mismatch -- this is a billable time activity.");
            Context.Logger.Information("Imported has hourly, not flat fee rates.");
            // Uses the rounded hours, so rounding alone can cause a mismatch: 1.25 h at 200
            // exported as 250 becomes 1.3 × 200 = 260, and the entry is sent as a flat fee of 250.
            decimal TotalFeeArithmetic = HourlyRate * (decimal)Duration;
            Context.Logger.Information("Imported Pay Rate {0}, Imported Hours {1}, Total By Arithmetic {2}, Exported Total {3}",
                HourlyRate, Duration, TotalFeeArithmetic, TotalFlatFee);
            if (TotalFeeArithmetic != TotalFlatFee)
            {
                Context.Logger.Information("Mismatch! Setting 'Flat_Fee' to true and 'Rate' to exported total.");
                IsFlatFee = true;
                // For flat fees the Rate field carries the whole total, not a per-hour rate.
                HourlyRate = TotalFlatFee;
            }
        }

        var Request = new TimeActivityCommand()
        {
            Activity_Name = ActivityName,
            Flat_Fee = IsFlatFee,
            Entry_Date = Input.Final.Date ?? Input.Final.Created_At_Computed() ?? DateTimeOffsets.UnknownMin,
            Billable = IsBillable,
            Description = Input.Final.SubjectAndDescription_Computed(),
            Rate = HourlyRate,
            Hours = Duration,
            Case = new IdCommand() { Id = MatterId },
            Staff = new IdCommand() { Id = UserId }
        }.WithMeta(Context.Logger, Input.Final, Users);

        // The upsert is keyed on the frame's existing result id.
        return await Concurrent_Http_Requests.InvokeAsync(() =>
        {
            return ApiClient.TimeActivity.UpsertAsync(Input.Result.Id, Request);
        }).DefaultAwait();
    }
}
