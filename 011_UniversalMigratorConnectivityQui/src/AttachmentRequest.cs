/*
 * Describes an attachment change as Optional fields and, in GetNextContent, copies them into a new
 * ExpandoObject for the request body. Its literal keys Category, FileName, ContentType, PlaceName,
 * Lat and Long match the JsonPropertyName names that AttachmentJson reads, so the same names are
 * used for writing and reading.
 */
#nullable enable
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record AttachmentRequest
      : RequestBase, IRequest<AttachmentJson>
{
    /// <summary>
    /// Size, AttachableRef and the download and preview URIs appear in AttachmentJson but have no
    /// field here, so GetNextContent does not add them.
    /// </summary>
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
    /// Each field is added under its service name, like FileName for File_Name.
    /// </summary>
    protected override object? GetNextContent()
        => new ExpandoObject()
        .AddProperty(SyncToken,            nameof(SyncToken))
        .AddProperty(Note,                 nameof(Note))
        .AddProperty(Type,                 "Category")
        .AddProperty(File_Name,            "FileName")
        .AddProperty(File_MimeType,        "ContentType")
        .AddProperty(Location,             "PlaceName")
        .AddProperty(Location_Latitude,    "Lat")
        .AddProperty(Location_Longitude,   "Long")
        .AddProperty(Tag,                  nameof(Tag));
}
