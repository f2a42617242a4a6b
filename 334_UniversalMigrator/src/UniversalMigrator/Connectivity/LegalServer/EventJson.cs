/*
 * Immutable record for an event read from JSON, linking it to a court, courtroom, attendees,
 * matters and documents through reference records. Only the identifier's JSON key is customized,
 * and the other properties keep their names.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LegalServer;

public record EventJson : UuidBase<long> {
  /// <summary>
  /// Uuid is overridden only to attach this attribute, so System.Text.Json reads and writes the
  /// identifier under "event_uuid". The getter and init accessor pass straight through to the base
  /// property.
  /// </summary>
  [JsonPropertyName("event_uuid")]
  public override string? Uuid { get => base.Uuid; init => base.Uuid = value; }

  public string? Title { get; init; }

  public string? Location { get; init; }

  public bool Front_Desk { get; init; }

  public bool Broadcast_Event { get; init; }

  public bool Private_Event { get; init; }

  public CompanyReferenceJson? Court { get; init; }

  public CourtroomReferenceJson? Courtroom { get; init; }

  public LookupValueJson? Event_Type { get; init; }

  public ImmutableArray<UserReferenceJson>? Attendees { get; init; }

  public string? Judge { get; init; }

  public DateTimeOffset? Start_DateTime { get; init; }

  public DateTimeOffset? End_DateTime { get; init; }

  public bool All_Day_Event { get; init; }

  public LookupValueJson? Program { get; init; }

  public ImmutableArray<MatterReferenceJson>? Matters { get; init; }

  public string? External_Id { get; init; }

  public ImmutableArray<IdReferenceJson<long, DocumentFileJson>>? Documents { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
}
