using System.Text.Json;

namespace UniversalMigrator.Connectivity.Egnyte;

public record CustomFieldValueJson : JsonRecord
{
  public required string ParentId
  {
    get;
    init;
  }

  public required DocumentContentJsonType ParentType
  {
    get;
    init;
  }

  public required string Key
  {
    get;
    init;
  }

  public required string Namespace
  {
    get;
    init;
  }

  /// <summary>
  /// Joins a namespace and a key where the key is shown qualified.
  /// </summary>
  public const string NamespaceSeparator = ".";

  /// <summary>
  /// Null when the field has no value; read it by ValueKind before converting to a number, string
  /// or array.
  /// </summary>
  public JsonElement? Value // Type is either double, string or an array of strings, hence System.Text.Json.JsonElement
  {
    get;
    init;
  }

  /// <summary>
  /// Shows the key qualified by its namespace, joined with NamespaceSeparator, so equal keys in
  /// different namespaces stay apart.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder)
      .Data.AddNameValue(Namespace + NamespaceSeparator + Key, Value);
}
