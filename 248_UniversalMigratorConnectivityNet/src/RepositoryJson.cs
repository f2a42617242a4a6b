/*
 * Repository record from JSON that adds a name, which is shown in the debugger display.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record RepositoryJson : JsonRecord<string>
{
   public string Name { get; init; } = EmptyString;
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
      .Data.Add(Name);
}
