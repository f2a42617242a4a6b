/*
 * Holds a tag's name, description and color as Optional values. GetNextContent extends the base
 * Command content with them through AddCustom.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record TagCommand : Command
{
    public Optional<string> Name { get; init; }

    public Optional<string> Description { get; init; }

    public Optional<string> Color { get; init; }

    protected override ExpandoObject GetNextContent()
        => base.GetNextContent()
            .AddCustom(Name)
            .AddCustom(Description)
            .AddCustom(Color);
}
