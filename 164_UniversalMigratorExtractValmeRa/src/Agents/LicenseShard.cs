/*
 * Declares a license shard record bound to one HTTPS host, plus a static registry that builds a
 * single default shard once and exposes it alone through All.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Extract.ValmeRa.Agents
{
internal record LicenseShard : DisplayRecord
{
    public required ShardHost LicenseHost { get; init; }

    /// <summary>
    /// Appends the host name to the base record's debugger display data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(LicenseHost.HostName);
}

internal static class LicenseShards
{
    public static LicenseShard Default { get; }

    public static System.Collections.Immutable.ImmutableArray<LicenseShard> All { get; }

    static LicenseShards()
    {
        Default = new LicenseShard { LicenseHost = ShardHosts.CreateHttps("license-host.example") };
        // Must run after Default is assigned, because the array captures that instance.
        // AsImmutableArray wraps the new array without copying it.
        All = System.Runtime.InteropServices.ImmutableCollectionsMarshal.AsImmutableArray([Default,]);
    }
}

}
