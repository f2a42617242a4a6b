#nullable enable
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Quickbooks;

/// <summary>
/// Unlike AttachmentJson, this request has no size, attached records or links, so those values are
/// never sent from here.
/// </summary>
public record AttachmentRequest
      : RequestBase, IRequest<AttachmentJson>
{
    public Optional<string>            SyncToken               { get; init; } = default;
    public Optional<string>            Note                    { get; init; } = default;
    public Optional<AttachmentType>    Type                    { get; init; } = default;
    public Optional<string>            File_Name               { get; init; } = default;
    public Optional<string>            File_MimeType           { get; init; } = default;
    public Optional<string>            Location                { get; init; } = default;
    public Optional<string>            Location_Latitude       { get; init; } = default;
    public Optional<string>            Location_Longitude      { get; init; } = default;
    public Optional<string>            Tag                     { get; init; } = default;

    /// <summary>
    /// Property names come from nameof, so each field is added under its local name, like
    /// File_Name, not the service name.
    /// </summary>
    protected override object? GetNextContent()
        => new ExpandoObject()
        .AddProperty(SyncToken,            nameof(SyncToken))
        .AddProperty(Note,                 nameof(Note))
        .AddProperty(Type,                 nameof(Type))
        .AddProperty(File_Name,            nameof(File_Name))
        .AddProperty(File_MimeType,        nameof(File_MimeType))
        .AddProperty(Location,             nameof(Location))
        .AddProperty(Location_Latitude,    nameof(Location_Latitude))
        .AddProperty(Location_Longitude,   nameof(Location_Longitude))
        .AddProperty(Tag,                  nameof(Tag));
}
