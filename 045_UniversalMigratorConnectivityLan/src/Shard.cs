/*
 * Describes a named server group that uses separate hosts for runtime calls and authentication
 * calls, and all three members must be set when it is created. The protected copy constructor
 * serves record with-expressions and copies each member. Because it is marked SetsRequiredMembers,
 * the compiler accepts copies that have no initializer. The debugger view shows the name, followed
 * by the runtime host name.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.LandeDex;

[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public record Shard : DisplayRecord
{
    [SetsRequiredMembers]
    protected Shard(Shard Original) : base(Original)
    {
        Name        = Original.Name;
        RuntimeHost = Original.RuntimeHost;
        AuthHost    = Original.AuthHost;
    }

    public Shard()
    {
    }

    public required string Name { get; init; }

    public required ShardHost RuntimeHost { get; init; }

    public required ShardHost AuthHost { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
                                                                                            .Data.Add(Name)
                                                                                            .Postfix
                                                                                            .Add(RuntimeHost.HostName);
}
