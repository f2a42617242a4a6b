/*
 * Holds one application instance as immutable data, exposes InstanceId as its generic Id, and
 * shows AppName and AppVersion in the debugger.
 */
using System.Collections.Immutable;
using System.Diagnostics;

namespace UniversalMigrator.Connectivity.Wix;

[DebuggerDisplay("{" + nameof(AppName) + "} {" + nameof(AppVersion) + "}")]
public record ApplicationInstanceJson : DisplayRecord, IHasId<string>
{
    public string InstanceId { get; init; }
    public string AppName { get; init; }
    public string AppVersion { get; init; }
    public bool IsFree { get; init; }
    public ImmutableHashSet<string> Permissions { get; init; }

    string IHasId<string>.Id => InstanceId;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The base builder runs first, so name and version are appended after its data.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(AppName).Data.Add(AppVersion);
    }
}
