/*
 * Maps a matter's medical record entry to JSON: request and follow-up dates and a status for both
 * bills and records, the treatment period, and id references to the matter and the medical
 * provider. Its debugger display adds the description to what the base record builds.
 */
using System.Collections.Immutable;
using System.Extensions;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CYNOVIA.Clio.Entities.Json;

public record MedicalRecordJson : JsonBase<long, MedicalRecordJson>
{
  public DateTimeOffset? Bills_Follow_Up_Date { get; init; }

  public DateTimeOffset? Bills_Request_Date { get; init; }

  /// <summary>
  /// Bills_Status is always set and is read and written as the enum member's name, whereas
  /// Records_Status below is nullable, so null stands for no status.
  /// </summary>
  [JsonConverter(typeof(JsonStringEnumConverter<RecordStatus>))]
  public RecordStatus Bills_Status { get; init; }

  public string? Description { get; init; }

  public bool In_Treatment { get; init; }

  public DateTimeOffset? Records_Follow_Up_Date { get; init; }

  public DateTimeOffset? Records_Request_Date { get; init; }

  [JsonConverter(typeof(JsonStringEnumConverter<RecordStatus>))] public RecordStatus? Records_Status
  {
    get;
    init;
  }

  public DateTimeOffset? Treatment_End_Date { get; init; }

  public DateTimeOffset? Treatment_Start_Date { get; init; }

  public IdReferenceJson<long, MatterJson>? Matter { get; init; }

  public IdReferenceJson<long, ContactJson>? Medical_Provider
  {
    get;
    init;
  }

  /// <summary>
  /// A nullable array lets null, as for an absent or null property, differ from an empty array.
  /// </summary>
  public ImmutableArray<MedicalRecordJsonBill>? Medical_Bills { get; init; }

  public ImmutableArray<MedicalRecordJsonRecord>? Medical_Records { get; init; }

  /// <inheritdoc />
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
}
