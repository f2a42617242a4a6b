/*
 * Identifies a drive item, optionally one version of it, by its item, drive and site ids, and
 * round-trips as JSON. ToString serializes the record with ConfiguredJsonSerializers.Default, and
 * the IHasId Id is that same JSON string, so Parse and TryParse read back what ToString writes.
 */
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Text.Json;

namespace UniversalMigrator.Inject.Graph.Agents;

internal record DriveItemResult : DisplayRecord, IHasId<string>, IParsable<DriveItemResult> {
  public string? Id { get; init; }
  public string? DriveId { get; init; }
  public string? SiteId { get; init; }
  public string? VersionId { get; init; }
  string IHasId<string>.Id => this.ToString();
  public static DriveItemResult Parse(string s, IFormatProvider? provider) => TryParse(s, provider, out DriveItemResult? result) ? result : throw new InvalidOperationException();
  /// <summary>
  /// Any exception during deserialization, or a null result, leaves result null and returns false.
  /// Parse turns that false into an InvalidOperationException.
  /// </summary>
  public static bool TryParse([NotNullWhen(true)] string? s, IFormatProvider? provider, [MaybeNullWhen(false)] out DriveItemResult result) {
    bool ret = false;
    result = null;
    try {
      DriveItemResult? Deserialized = ConfiguredJsonSerializers.Default.Deserialize<DriveItemResult>(s);
      if(Deserialized != null) {
        result = Deserialized;
        ret = true;
      }
    } catch(Exception e) {
      e.Ignore();
    }
    return ret;
  }
  public override string ToString() => ConfiguredJsonSerializers.Default.Serialize(this);
}
