/*
 * Forwards each log call to the loggers a subclass supplies, after wrapping the message template
 * with prefix and suffix templates and values copied from the builder at construction. Templates
 * and values are joined in the same prefix, message, suffix order, so positional template
 * properties stay matched to their values. Disposal disposes the targets only when the builder
 * marked them as owned, then clears the targets and the affixes.
 */
using System.Collections.Immutable;

using Serilog.Events;

namespace Framework;

public abstract class DelegatingLoggerBase : DisplayClass, ILogger
{
    private bool disposedValue;

    private ImmutableArray<string> Prefix_Template { get; set; } = ImmutableArray<string>.Empty;
    private ImmutableArray<object> Prefix_Values { get; set; } = ImmutableArray<object>.Empty;
    private ImmutableArray<string> Suffix_Template { get; set; } = ImmutableArray<string>.Empty;
    private ImmutableArray<object> Suffix_Values { get; set; } = ImmutableArray<object>.Empty;

    protected abstract IEnumerable<ILogger> GetTargets();
    protected abstract void ClearTargets();
    /// <summary>
    /// Set from the builder; decides whether Dispose also disposes the target loggers.
    /// </summary>
    protected bool OwnsTargets { get; }

    protected DelegatingLoggerBase(DelegatingLoggerBuilder Builder)
    {
        OwnsTargets   = Builder.OwnsTargets;
        Prefix_Template = Builder.Prefix_Template;
        Suffix_Template = Builder.Suffix_Template;

        Prefix_Values = Builder.Prefix_Values;
        Suffix_Values = Builder.Suffix_Values;
    }
    /// <summary>
    /// Lets DelegatingLoggerBuilderExtensions walk nested targets when measuring how deep loggers
    /// nest.
    /// </summary>
    internal IEnumerable<ILogger> GetTargetsInternal() => GetTargets();
    protected virtual string PrepareTemplate(string messageTemplate)
    {
        List<string> cache = [];
        cache.AddRange(Prefix_Template);
        cache.Add(messageTemplate);
        cache.AddRange(Suffix_Template);
        // Parts are joined with single spaces. E.g. prefix "{TypePrefix1_1,-25}: " and message
        // "Saved {Id}" give "{TypePrefix1_1,-25}:  Saved {Id}", and the matching values become
        // [prefix, id].
        return string.Join(" ", cache);
    }
    protected virtual object[] PrepareTemplateValues(object[] propertyValues)
    {
        List<object> cache = [];
        cache.AddRange(Prefix_Values);
        cache.AddRange(propertyValues);
        cache.AddRange(Suffix_Values);
        return cache.ToArray();
    }
    public virtual void Log(LogLevel Type, Exception? exception, string? messageTemplate, params object?[] propertyValues)
    {
        string NewTemplate = PrepareTemplate(messageTemplate);
        object[] NewValues = PrepareTemplateValues(propertyValues);
        // The same rewritten template and value array go to every target.
        GetTargets().ForEach(x => x.Log(Type, exception, NewTemplate, NewValues));
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                // Targets are disposed only when ownership was handed over; otherwise whoever
                // passed them in keeps and disposes them.
                if(OwnsTargets)
                {
                    GetTargets().ForEach(x => x.Dispose());
                }
                ClearTargets();
                
                Prefix_Template = ImmutableArray<string>.Empty;
                Suffix_Template = ImmutableArray<string>.Empty;
                Prefix_Values = ImmutableArray<object>.Empty;
                Suffix_Values = ImmutableArray<object>.Empty;
            }
            disposedValue = true;
        }
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
