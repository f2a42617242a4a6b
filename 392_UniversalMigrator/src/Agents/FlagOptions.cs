/*
 * Five sealed option records each answer IFlagOption.IsEnabled by forwarding to a private
 * IsEnabled. Include_All, Include_Any and Include_Always return true, Include_Never returns false,
 * and Include_IfDebug returns Build.IsDebug.
 */
using System.Diagnostics;

namespace UniversalMigrator.Agents;

public sealed record Include_All : EngineOption, IActivateEngineOption, IFlagEngineOption
{
    private bool IsEnabled() => true;
    /// <summary>
    /// The interface member is implemented explicitly, so callers can reach IsEnabled only through
    /// an IFlagOption reference.
    /// </summary>
    bool IFlagOption.IsEnabled() => this.IsEnabled();
}

public sealed record Include_Any : EngineOption, IActivateEngineOption, IFlagEngineOption
{
    private bool IsEnabled() => true;
    bool IFlagOption.IsEnabled() => this.IsEnabled();
}

public sealed record Include_IfDebug : EngineOption, IActivateEngineOption, IFlagEngineOption
{
    private bool IsEnabled() => Build.IsDebug;
    bool IFlagOption.IsEnabled() => this.IsEnabled();
}

public sealed record Include_Always : EngineOption, IActivateEngineOption, IFlagEngineOption
{
    private bool IsEnabled() => true;
    bool IFlagOption.IsEnabled() => this.IsEnabled();
}

public sealed record Include_Never : EngineOption, IActivateEngineOption, IFlagEngineOption
{
    /// <summary>
    /// This is the only record here whose flag is fixed at false.
    /// </summary>
    private bool IsEnabled() => false;
    bool IFlagOption.IsEnabled() => this.IsEnabled();
}
