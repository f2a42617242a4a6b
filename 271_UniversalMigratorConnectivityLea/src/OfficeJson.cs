/*
 * Office record from the API, with name and address; the debugger display shows the office name,
 * which may still be null.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record OfficeJson : JsonRecord<long>
{
  public string? OfficeName
  {
    get;
    init;
  }

  public string? Address
  {
    get;
    init;
  }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.OfficeName!);
}
