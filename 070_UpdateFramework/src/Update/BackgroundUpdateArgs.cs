/*
 * Input for a background update: the package and its command-line arguments. The copy constructor
 * copies both required members, so record copies keep them set.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using UpdateFramework.Data;

namespace UpdateFramework.Update;


public record BackgroundUpdateArgs : DisplayRecord
{
    public BackgroundUpdateArgs()
    { }

    [SetsRequiredMembers]
    protected BackgroundUpdateArgs(BackgroundUpdateArgs original)
        : base(original)
    {
        this.Package = original.Package;
        this.CommandLineArgs = original.CommandLineArgs;
    }

    public required PackageJson Package { get; init; }
    public required ImmutableList<string> CommandLineArgs { get; init; }
}
