/*
 * Practice area record with a code, a mass-tort flag and two type names; debugging shows the full
 * one.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record PracticeAreaJson : JsonRecord<long>
{
  public string? Code
  {
    get;
    init;
  }

  public bool IsMassTort
  {
    get;
    init;
  }

  public string? TypeName
  {
    get;
    init;
  }

  public string? TypeNameShort
  {
    get;
    init;
  }

  /// <summary>
  /// The ! only silences the nullable warning; TypeName can still be null.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.TypeName!);
}
