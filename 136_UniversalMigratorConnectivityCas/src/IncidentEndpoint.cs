/*
 * Declares the incident endpoint and the shapes of its items. The querying behaviour comes
 * entirely from QueryEndpoint with string ids. Each incident holds address, client role and
 * description attributes plus a reference to its case.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

// https://trial.casepeer.com/documentation/v3-apiary.apib#reference/incident/incident-collection
public class IncidentEndpoint : QueryEndpoint<IncidentJson, string>
{
}

public record IncidentJson : JsonBase<string, IncidentJsonAttributes, IncidentJsonRelationships>
{
}

public record IncidentJsonAttributes : JsonRecord, ICreated, IModified
{
  public string Address1 { get; init; }
  public string Address2 { get; init; }
  public string City { get; init; }
  public string State { get; init; }
  public string Country { get; init; }
  public string ZipCode { get; init; }
  public string Client_Role { get; init; }
  public string Description { get; init; }
  /// <summary>
  /// These timestamps implement ICreated and IModified, and being nullable they allow an item to
  /// lack either value.
  /// </summary>
  public DateTimeOffset? Created { get; init; }
  public DateTimeOffset? Modified { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder)
    ;
}

public record IncidentJsonRelationships : JsonRecord
{
  public ItemIdReferenceJson<string> Case { get; init; }
}
