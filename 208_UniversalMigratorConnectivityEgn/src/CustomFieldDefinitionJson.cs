/*
 * Holds one custom field definition read from JSON under a string id: its type, display name, help
 * text, priority and an optional list of strings, with a debugger display showing type and name.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Egnyte;

public record CustomFieldDefinitionJson : JsonRecord<string>
{
  public required CustomFieldDefinitionJsonType Type
  {
    get;
    init;
  }

  public required string DisplayName
  {
    get;
    init;
  }

  public required string HelpText
  {
    get;
    init;
  }

  public required long Priority
  {
    get;
    init;
  }

  public ImmutableArray<string>? Data
  {
    get;
    init;
  }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder)
      .Type.Add(Type)
      .Data.Add(DisplayName);
}
