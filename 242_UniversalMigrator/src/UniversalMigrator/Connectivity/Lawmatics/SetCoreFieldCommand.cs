/*
 * Sets one core field: its Value is added after the base command fields under Name lowercased, so
 * "Last_Name" becomes the key "last_name".
 */
using System.Dynamic;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record SetCoreFieldCommand : Command
{
    public required string Name { get; init; }
    public required object Value { get; init; }

    protected override ExpandoObject GetNextContent() =>
        base.GetNextContent()
            .AddProperty(Value, Name.ToLowerInvariant());
}
