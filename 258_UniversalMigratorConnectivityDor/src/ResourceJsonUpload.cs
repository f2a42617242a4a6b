/*
 * Holds an upload's Url and ObjKey, and its debugger display adds ObjKey as the id on top of the
 * base display.
 */
namespace UniversalMigrator.Connectivity.Dordelio;

public record ResourceJsonUpload : DisplayRecord
{
  public string Url { get; init; }
  public string ObjKey { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    var Display = base.GetDebuggerDisplayBuilder(Builder);

    return Display.Id.Add(ObjKey);
  }
}
