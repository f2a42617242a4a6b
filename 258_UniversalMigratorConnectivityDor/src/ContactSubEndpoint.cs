namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// A base class for Contact sub-endpoints, that both require an external Id and post-process JSON values.
/// </summary>
/// <typeparam name="TJson"></typeparam>
public abstract class ContactSubEndpoint<TJson> : Endpoint<TJson> where TJson : DisplayRecord, IHasContactId
{
    /// <summary>
    /// <see cref="IHasContactId.ContactId"/>
    /// </summary>
    public required string ContactId { get; init; }

    /// <inheritdoc/>
    protected override TJson ApplyPostProcessing(TJson Input)
    {
        var Output = base.ApplyPostProcessing(Input);

        // A ContactId present in the response is kept; only a blank one is replaced by the id this
        // endpoint was created with.
        if (Output.ContactId.IsBlank())
        {
            Output = Output with
            {
                ContactId = ContactId,
            };
        }

        return Output;
    }
}
