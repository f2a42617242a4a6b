using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.DropBox;


/// <summary>
/// Namespace listing request that sends only the page size. Later pages go through CursorRequest.
/// </summary>
public class ListNamespaceRequest : RequestBase
{
    /// <summary>
    /// The maximum number of results to return per request.
    /// The default value is 1,000.
    /// </summary>
    public int Limit { get; init; } = 1000;


    /// <inheritdoc/>
    protected override object GetNextContent() => new ExpandoObject()
        .AddProperty(Limit, nameof(Limit));
}
