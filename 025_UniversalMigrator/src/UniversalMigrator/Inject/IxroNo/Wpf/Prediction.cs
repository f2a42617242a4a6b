/*
 * Immutable records for phrase-match predictions: a Prediction carries its settings and a lazily
 * started async list of match results against MatterJsonView entries, PredictionPair joins a
 * prediction with its normalized counterpart, and PredictionResult holds one match with the token
 * lists on each side.
 */
using System.Collections.Immutable;
using System.Text.Matching;
using System.Threading.Tasks;
using Nito.AsyncEx;
using UniversalMigrator.Common.IxroNo.Wpf;

namespace UniversalMigrator.Inject.IxroNo.Wpf;

public record Prediction : DisplayRecord
{
    public PredictionSettings Settings { get; init; } = new();
    /// <summary>
    /// AsyncLazy runs the factory once, on first await; the default factory completes at once with
    /// an empty list, so unset predictions yield no matches.
    /// </summary>
    public AsyncLazy<ImmutableList<PhraseMatchResult<string, MatterJsonView>>> Results { get; init; }
        = new AsyncLazy<ImmutableList<PhraseMatchResult<string, MatterJsonView>>>(
            () => Task.FromResult(ImmutableList<PhraseMatchResult<string, MatterJsonView>>.Empty));

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Add(Settings);
    }
}

public record PredictionPair : DisplayRecord
{
    public PredictionPair(Prediction Prediction, Prediction Normalized)
    {
        this.Prediction = Prediction;
        this.Normalized = Normalized;
    }

    public Prediction Prediction { get; init; }
    public Prediction Normalized { get; init; }
}

public record PredictionResult : DisplayRecord
{
    public ImmutableList<string> LeftTokens { get; init; }
    public ImmutableList<string> RightTokens { get; init; }
    public MatterJsonView Matter { get; init; }
    public PhraseMatchResult Match { get; init; }

    /// <summary>
    /// Debugger text shows the left and right tokens as left=right, then appends the right tokens
    /// again as a postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add($"{LeftTokens.JoinSpace()}={RightTokens.JoinSpace()}")
            .Postfix.Add(RightTokens);
    }
}
