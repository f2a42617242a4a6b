using System.Text.RegularExpressions;

namespace UniversalMigrator.Licensing;

/// <summary>
/// One action of a licence code on the engine or the window.
/// </summary>
public sealed record CompiledLicenseCodeEngineAction
{
    /// <summary>
    /// Matched against the full type name of a migration's options, or of a window extension.
    /// </summary>
    public required Regex Pattern { get; init; }

    public required LicenseCodeItemAction Action { get; init; }
}
