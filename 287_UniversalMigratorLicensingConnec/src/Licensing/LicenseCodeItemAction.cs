using System.Text.Json.Serialization;

namespace UniversalMigrator.Licensing;

/// <summary>
/// What a licence code does to the items its pattern matches. Actions are applied in ascending
/// order, so a later one overrides an earlier one: Allow, Deny and Force act on the migrations the
/// engine runs, Enable, Disable and Remove on the window's extensions.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter<LicenseCodeItemAction>))]
public enum LicenseCodeItemAction
{
    Allow,
    Deny,
    Force,
    Enable,
    Disable,
    Remove,
}
