using System.Text.RegularExpressions;

namespace UniversalMigrator.Licensing;

/// <summary>
/// One override of a licence code on a migration's options.
/// </summary>
public sealed record CompiledLicenseCodeSettingAction
{
    /// <summary>
    /// Matched against the names of the options' properties.
    /// </summary>
    public required Regex Property { get; init; }

    /// <summary>
    /// Matched against the JSON of the property's current value.
    /// </summary>
    public required Regex OldValue { get; init; }

    /// <summary>
    /// The value the property gets where both patterns match.
    /// </summary>
    public required string NewValue { get; init; }
}
