using System.Text.Json;
using System.Text.RegularExpressions;

namespace UniversalMigrator.Licensing;

/// <summary>
/// The content of a verified licence code, its patterns compiled: what it allows, denies or forces
/// in the engine and the window, and which option values it overrides.
/// </summary>
public sealed record CompiledLicenseCode
{
    public required ImmutableArray<CompiledLicenseCodeEngineAction> EngineActions { get; init; }

    public required ImmutableArray<CompiledLicenseCodeSettingAction> SettingActions { get; init; }

    /// <summary>
    /// Compiles the signed content of a code, UTF-8 JSON such as
    /// <c>{"EngineActions":[{"Pattern":"…","Action":"Force"}],"SettingActions":[{"Property":"…","OldValue":"…","NewValue":"…"}]}</c>.
    /// Content that is not of this form throws.
    /// </summary>
    public static CompiledLicenseCode Compile(ImmutableArray<byte> Content)
    {
        var Json = JsonSerializer.Deserialize<ContentJson>(Content.AsSpan())
            ?? throw new FormatException("The license code has no content.");

        return new CompiledLicenseCode
        {
            EngineActions = [.. Json.EngineActions.EmptyIfNull().Select(x => new CompiledLicenseCodeEngineAction
            {
                Pattern = new Regex(x.Pattern),
                Action = x.Action,
            })],
            SettingActions = [.. Json.SettingActions.EmptyIfNull().Select(x => new CompiledLicenseCodeSettingAction
            {
                Property = new Regex(x.Property),
                OldValue = new Regex(x.OldValue),
                NewValue = x.NewValue,
            })],
        };
    }

    private sealed record ContentJson
    {
        public ImmutableArray<EngineActionJson>? EngineActions { get; init; }

        public ImmutableArray<SettingActionJson>? SettingActions { get; init; }
    }

    private sealed record EngineActionJson
    {
        public required string Pattern { get; init; }

        public required LicenseCodeItemAction Action { get; init; }
    }

    private sealed record SettingActionJson
    {
        public required string Property { get; init; }

        public required string OldValue { get; init; }

        public required string NewValue { get; init; }
    }
}
