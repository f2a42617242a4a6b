/*
 * Holds a shard's name and host name, both empty unless set at initialization.
 */
namespace UniversalMigrator.Connectivity.HubSpot;

public record Shard() : DisplayRecord
{
  public string Name
  {
    get;

    init
    {
      field = value;
    }
  } = string.Empty;

  public string HostName
  {
    get;

    init
    {
      field = value;
    }
  } = string.Empty;

  /// <summary>
  /// Debugger display adds Name as data and HostName as postfix after the base record's output.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder)
    .Data.Add(Name)
    .Postfix.Add(HostName)
  ;
}
