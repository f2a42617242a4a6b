/*
 * Builds an AggregateLogger from an immutable list of target loggers. The extension methods start
 * or extend a builder by copying it with a longer target list, so each call returns a new builder
 * and leaves earlier builders as they were. Build then hands the finished builder to the logger's
 * constructor, which copies the list.
 */
using System.Collections.Immutable;
using System.Diagnostics;

namespace Framework
{
    [DebuggerTypeProxy(typeof(DebuggerProxy))]
    public record AggregateLoggerBuilder : DelegatingLoggerBuilder {
        public ImmutableArray<ILogger> Targets {
            get => field;
            set;
        } = ImmutableArray<ILogger>.Empty;
        public override ILogger Build()
        {
            return new AggregateLogger(this);
        }
    }
    public static class AggregateLoggerBuilderExtensions
    {
        public static AggregateLoggerBuilder Aggregate(this ILogger This)
        {
            return new AggregateLoggerBuilder().AppendTargets(new[] { This });
        }

        /// <summary>
        /// Starts a builder whose targets are this logger and the other one; a null other is left
        /// out.
        /// </summary>
        public static AggregateLoggerBuilder Aggregate(this ILogger This, ILogger? Other)
        {
            return new AggregateLoggerBuilder().AppendTargets(This, Other!);
        }

        public static AggregateLoggerBuilder Aggregate(this IEnumerable<ILogger> This)
        {
            return new AggregateLoggerBuilder().AppendTargets(This);
        }

        public static AggregateLoggerBuilder AppendTargets(this AggregateLoggerBuilder This, params IEnumerable<ILogger>[] Targets)
        {
            // Flattens every non-null sequence into one array and passes it to the ILogger[]
            // overload, e.g. [[a,b],[c]] becomes [a,b,c].
            var ArrayTargets = Targets.WhereIsNotNull().SelectMany(x => x, (x, y) => y).ToArray();
            var NewBuilder = This.AppendTargets(ArrayTargets);
            return NewBuilder;
        }
        public static AggregateLoggerBuilder AppendTargets(this AggregateLoggerBuilder This, params ILogger[] Targets)
        {
            var ListTargets = Targets.WhereIsNotNull().Select(x => x).ToList();
            // Copies the record before setting Targets, because the setter is public and would
            // otherwise change the caller's builder.
            AggregateLoggerBuilder CopiedThis = This with { };
            CopiedThis.Targets = [.. This.Targets.AsSpan(), .. ListTargets];
            return CopiedThis;
        }
    }
}
