/*
 * Declares the medical lien endpoint and the shapes of its items. HealthLienEndpoint adds nothing
 * to QueryEndpoint, so its querying comes from that base, keyed by string ids. Each lien holds
 * cost, balance and date attributes and references to one case and one contact.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

// https://trial.casepeer.com/documentation/v3-apiary.apib#reference/medical-liens/medical-liens
public class HealthLienEndpoint : QueryEndpoint<HealthLienJson, string>
{
}

public record HealthLienJson : JsonBase<string, HealthLienJsonAttributes, HealthLienJsonRelationships>
{
}

public record HealthLienJsonAttributes : JsonRecord
{
  public string AccountNumber { get; init; }
  /// <summary>
  /// Cost and balance amounts are kept as strings, so any arithmetic on them needs parsing first.
  /// </summary>
  public string Original_Cost { get; init; }
  public string Adjusted_Cost { get; init; }
  public string Still_Owed { get; init; }
  public DateTimeOffset? StartDate { get; init; }
  public DateTimeOffset? EndDate { get; init; }
  public string Treatment_Description { get; init; }

  /// <summary>
  /// Nothing is added to the base display, so no lien fields appear in debugger text.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder)
    ;
}

public record HealthLienJsonRelationships : JsonRecord
{
  public ItemIdReferenceJson<string> Case { get; init; }
  public ItemIdReferenceJson<string> Contact { get; init; }
}
