/*
 * Holds the settings shared by delegating logger builders: whether the built logger disposes its
 * targets, and the prefix and suffix template fragments with their values. All are init-only and
 * empty by default. Subclasses supply Build, and DelegatingLoggerBase copies these settings in its
 * constructor.
 */
using System.Collections.Immutable;
using System.Diagnostics;
using System.Numerics;

namespace Framework;

[DebuggerTypeProxy(typeof(DebuggerProxy))]
public abstract record DelegatingLoggerBuilder : DisplayRecord
{
    public bool OwnsTargets
    {
        get => field;
        init => field = value;
    }
    public abstract ILogger Build();
    public ImmutableArray<string> Prefix_Template
    {
        get => field;
        init => field = value;
    } = ImmutableArray<string>.Empty;
    public ImmutableArray<object> Prefix_Values
    {
        get => field;
        init => field = value;
    } = ImmutableArray<object>.Empty;
    public ImmutableArray<string> Suffix_Template { 
        get => field;
        init => field = value;
    } = ImmutableArray<string>.Empty;
    public ImmutableArray<object> Suffix_Values { 
        get => field;
        init => field = value;
    } = ImmutableArray<object>.Empty;

}
