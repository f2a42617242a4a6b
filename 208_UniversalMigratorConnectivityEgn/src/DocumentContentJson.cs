/*
 * Holds one document entry read from JSON under a string id: its type, path and name, optional
 * size, owner, parent, checksum, revision and note counts, and its creation and modification
 * times.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Egnyte;

public record DocumentContentJson : JsonRecord<string> // https://developers.egnyte.com/docs/read/Document_Info#object-DocumentInfo
{
  public required DocumentContentJsonType Type
  {
    get;
    init;
  }

  public required string Path
  {
    get;
    init;
  }

  public string Name
  {
    get;
    init;
  }

  public long? Size
  {
    get;
    init;
  }

  public string? EntryId
  {
    get;
    init;
  }

  public string? FolderDescription
  {
    get;
    init;
  }

  public JsonRecord<long>? Owner
  {
    get;
    init;
  }

  public JsonRecord<string>? ContentSource
  {
    get;
    init;
  }

  public DocumentContentJsonContents? Contents
  {
    get;
    init;
  }

  public string? ParentId
  {
    get;
    init;
  }

  public string? Checksum
  {
    get;
    init;
  }

  public CountJson? Revisions
  {
    get;
    init;
  }

  public CountJson? Notes
  {
    get;
    init;
  }

  /// <summary>
  /// Both timestamps use the attached converter instead of the default DateTimeOffset format.
  /// </summary>
  [JsonConverter(typeof(DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
  public DateTimeOffset LastModifiedTimestamp
  {
    get;
    init;
  }

  [JsonConverter(typeof(DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
  public DateTimeOffset CreatedTimestamp
  {
    get;
    init;
  }

  /// <summary>
  /// Size is shown in whole thousands with a k suffix, so 2500 becomes 2k; sizes below 1000 yield
  /// null.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder)
      .Type.Add(Type)
      .Data.Add(Path)
      .Postfix.AddExpression(Size, static size => size >= 1000 ? size / 1000 + "k" : null);
}
