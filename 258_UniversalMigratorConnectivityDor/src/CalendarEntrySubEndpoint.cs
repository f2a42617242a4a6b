namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// A base class for CalendarEntry sub-endpoints, that both require an external Id and post-process JSON values.
/// </summary>
/// <typeparam name="TJson"></typeparam>
public abstract class CalendarEntrySubEndpoint<TJson> : Endpoint<TJson> where TJson : DisplayRecord, IHasCalendarEntryId
{
    /// <summary>
    /// <see cref="IHasCalendarEntryId.CalendarEntryId"/>
    /// </summary>
    public required string CalendarEntryId { get; init; }

    /// <inheritdoc/>
    protected override TJson ApplyPostProcessing(TJson Input)
    {
        var Output = base.ApplyPostProcessing(Input);

        // The parent id is filled in only when the service left it blank, so a value returned by
        // the service always wins over the endpoint's own.
        if (Output.CalendarEntryId.IsBlank())
        {
            Output = Output with
            {
                CalendarEntryId = CalendarEntryId,
            };
        }

        return Output;
    }
}
