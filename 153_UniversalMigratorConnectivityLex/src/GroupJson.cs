/*
 * A group keyed by a 64-bit id, with a name, a type and a status. Its debugger display extends the
 * base display with the type and then the name.
 */
using System.Extensions;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LexWorkplace;

public record GroupJson : JsonRecord<Int64>
{
    protected override Type EqualityContract { get; } = typeof(GroupJson);

    public String? Name { get; init; }

    public GroupJsonType Type { get; init; }

    public GroupJsonStatus Status { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add(Name);
    }
}
