/*
 * Command carrying an optional nullable long Id, which is appended to both the CommandBase
 * debugger display and its outgoing content.
 */
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;
using static System.Text.Json.JsonSerializer;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record IdCommand : CommandBase
{
    public Optional<long?> Id { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Id);
    }

    /// <summary>
    /// Id is passed along with nameof(Id) as its name.
    /// </summary>
    protected override ExpandoObject GetNextContent() => base.GetNextContent().McAdd(Id, nameof(Id));
}
