/*
 * Builds an event type's request content by taking the base command's ExpandoObject and adding
 * Name and Duration through AddCustom.
 */
using System.Dynamic;
using System.Text.Json;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record EventTypeCommand : Command
{
    public Optional<string> Name { get; init; }
    public Optional<long> Duration { get; init; }

    /// <summary>
    /// The base content is built first, and these fields are added to it.
    /// </summary>
    protected override ExpandoObject GetNextContent()
        => base.GetNextContent()
               .AddCustom(Name, nameof(Name))
               .AddCustom(Duration, nameof(Duration));
}
