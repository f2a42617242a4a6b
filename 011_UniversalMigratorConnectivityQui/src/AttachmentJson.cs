/*
 * Holds an attachment record as read from JSON. Each JsonPropertyName attribute maps a service
 * field name onto a differently named C# property, for example Category onto Type and
 * FileAccessUri onto DownloadUri. It also adds the file name and note to the debugger display that
 * JsonBase builds.
 */
#nullable enable
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record AttachmentJson
      : JsonBase
{
    [JsonPropertyName("Note")]                    public string?                               Note                    { get; init; }
    /// <summary>
    /// Type is a non-nullable enum, so when Category is missing, System.Text.Json leaves it at the
    /// enum's default value instead of null.
    /// </summary>
    [JsonPropertyName("Category")]                public AttachmentType                        Type                    { get; init; }
    [JsonPropertyName("FileName")]                public string?                               File_Name               { get; init; }
    [JsonPropertyName("ContentType")]             public string?                               File_MimeType           { get; init; }
    [JsonPropertyName("Size")]                    public long?                                 File_Size               { get; init; }
    /// <summary>
    /// Because this is a nullable ImmutableArray, an absent AttachableRef stays null and can be
    /// told apart from an empty array.
    /// </summary>
    [JsonPropertyName("AttachableRef")]           public ImmutableArray<AttachmentRefJson>?    AttachedToIds           { get; init; }
    [JsonPropertyName("PlaceName")]               public string?                               Location                { get; init; }
    /// <summary>
    /// Latitude and longitude are held as strings, so no numeric parsing happens when they are
    /// read.
    /// </summary>
    [JsonPropertyName("Lat")]                     public string?                               Location_Latitude       { get; init; }
    [JsonPropertyName("Long")]                    public string?                               Location_Longitude      { get; init; }
    [JsonPropertyName("Tag")]                     public string?                               Tag                     { get; init; }
    [JsonPropertyName("FileAccessUri")]           public string?                               DownloadUri             { get; init; }
    [JsonPropertyName("TempDownloadUri")]         public string?                               DownloadUri_Temp        { get; init; }
    [JsonPropertyName("ThumbnailFileAccessUri")]  public string?                               PreviewUri              { get; init; }
    [JsonPropertyName("ThumbnailTempDownloadUri")]public string?                               PreviewUri_Temp         { get; init; }

    /// <summary>
    /// Calls the base builder first, then appends File_Name and then Note to its Data, in that
    /// order.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder
    (
        DisplayBuilder Builder
    )
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(File_Name)
            .Data.Add(Note);
}
