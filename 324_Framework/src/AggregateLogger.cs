/*
 * Fans each log call out to a fixed list of loggers taken from its builder. The base class adds
 * prefixes and suffixes and handles disposal, and the debugger view shows how many targets there
 * are.
 */
using System.Collections.Immutable;

namespace Framework;

public class AggregateLogger : DelegatingLoggerBase
{
    private ImmutableArray<ILogger> Targets { get; set; } = ImmutableArray<ILogger>.Empty;

    public AggregateLogger(AggregateLoggerBuilder Builder) : base(Builder)
    {
        Targets = Builder.Targets;
    }

    protected override IEnumerable<ILogger> GetTargets()
    {
        return Targets;
    }

    protected override void ClearTargets()
    {
        Targets = ImmutableArray<ILogger>.Empty;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
        .Data.AddCount(Targets, nameof(Targets))
        ;
    }
}
