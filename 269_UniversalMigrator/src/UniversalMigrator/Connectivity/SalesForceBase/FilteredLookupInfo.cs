/*
 * Holds three immutable lookup-filter settings, each declared with a DefaultValue attribute and
 * named in an IsParameterObject attribute.
 */
using System.Collections.Immutable;
using System.ComponentModel;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SalesForceBase;

[IsParameterObject(nameof(ControllingFields))]
[IsParameterObject(nameof(Dependent))]
[IsParameterObject(nameof(OptionalFilter))]
[AutoConstructor]
public partial record FilteredLookupInfo : JsonRecord
{
    /// <summary>
    /// The initializer leaves this null, the nullable array's default, while the attribute metadata
    /// gives an empty array as its default.
    /// </summary>
    [DefaultValue(new string[] { })]
    public ImmutableArray<string>? ControllingFields { get; init; } = default;
    [DefaultValue(false)]
    public bool Dependent { get; init; } = default;
    [DefaultValue(false)]
    public bool OptionalFilter { get; init; } = default;
}
