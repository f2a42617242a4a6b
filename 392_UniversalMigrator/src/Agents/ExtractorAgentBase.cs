using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Framework;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

/// <summary>
/// Base for extractor agents: it runs the subclass's InvokeActionsAsync under a token linked to the
/// caller's token, logs any exception instead of rethrowing it, and yields no items, so enumeration
/// always ends normally.
/// </summary>
public abstract class ExtractorAgentBase<TOptions, TArgs> : AgentBase<TOptions, TArgs>
    where TOptions : class
    where TArgs : class {
    /// <summary>
    /// The four required settings are set once at construction and can only be read by subclasses.
    /// </summary>
    public required Func<MigrationDbContext> ContextFactory { protected get; init; }
    public required Concurrent_Items Concurrent_Items { protected get; init; }
    public required Save_Batch_Sizes Save_Batch_Sizes { protected get; init; }
    public required Save_Batch_Intervals Save_Batch_Intervals { protected get; init; }

    /// <summary>
    /// Subclasses return a hard cap on concurrency here; null means the configured limit is used as
    /// is.
    /// </summary>
    protected virtual int? Maximum_Concurrent_Items() => null;

    /// <summary>
    /// Lowers the configured limit to the subclass maximum when one exists; for example, a limit of
    /// 8 with a maximum of 4 gives 4, and a maximum of null leaves 8.
    /// </summary>
    protected int Clamped_Concurrent_Items() {
        int limit = this.Concurrent_Items.Limit;
        if (this.Maximum_Concurrent_Items() is { } maximum) {
            if (limit > maximum) {
                limit = maximum;
            }
        }
        return limit;
    }

    /// <summary>
    /// When TryGetValue gives null because no sizes are configured, the shared
    /// DataflowExtractorAgent defaults are used.
    /// </summary>
    protected virtual ImmutableArray<int> GetSaveBatchSizes() =>
        this.Save_Batch_Sizes.TryGetValue()
     ?? DataflowExtractorAgent.SaveBatchSizes;

    /// <summary>
    /// The same null fallback applies to the intervals, using the DataflowExtractorAgent defaults.
    /// </summary>
    protected virtual ImmutableArray<TimeSpan> GetSaveBatchIntervals() =>
        this.Save_Batch_Intervals.TryGetValue()
     ?? DataflowExtractorAgent.SaveBatchIntervals;

    /// <summary>
    /// The default does nothing, so a subclass that does not override it finishes at once with
    /// nothing saved.
    /// </summary>
    protected virtual Task InvokeActionsAsync(
        ILogger Logger, DateTimeOffset StartDate, CancellationToken Token
    ) => Task.CompletedTask;

    protected override async IAsyncEnumerable<object> InvokeInternalAsync(
        [EnumeratorCancellation]
        CancellationToken Token
    ) {
        // The start time is taken before any work, so subclasses can compare record times against
        // the moment this run began.
        DateTimeOffset startDate = DateTimeOffset.Now;

        // The linked source is disposed as soon as the actions finish or throw; errors are only
        // logged, so callers never see them.
        try {
            using SafeCancellationTokenSource tokenSource =
                SafeCancellationTokenSources.CreateLinkedTokenSource(Token);
            await this.InvokeActionsAsync(this.AgentLogger, startDate, tokenSource.Token);
        } catch (Exception ex) {
            this.AgentLogger.Error(ex);
        }

        // This checks the caller's token rather than the linked one, to report a cancellation that
        // came from outside.
        if (Token.IsCancellationRequested) {
            this.AgentLogger.SavingCanceled();
        }

        yield break;
    }
}

/// <summary>
/// Login details shown in logs; every field is optional, and the extension methods fill it in
/// through non-destructive with copies.
/// </summary>
public record AuthenticatedAsArgs : DisplayRecord {
    public string? Company { get; init; }
    public string? FullName { get; init; }
    public string? Email { get; init; }
    public object? Shard { get; init; }
    public object? AccessToken { get; init; }
    public object? RefreshToken { get; init; }
    public object? Scope { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Email)
            .Postfix.Add(this.FullName);
}

public static class AuthenticatedAsArgsExtensions {
    public static AuthenticatedAsArgs WithCompany(this AuthenticatedAsArgs This, string? Value)
        => This with { Company = Value };

    public static AuthenticatedAsArgs WithEmail(this AuthenticatedAsArgs This, string? Value)
        => This with { Email = Value };

    public static AuthenticatedAsArgs WithName(this AuthenticatedAsArgs This, string? Value)
        => This with { FullName = Value };

    /// <summary>
    /// Blank parts are dropped before the names are joined with a space, so "Ada" and null give
    /// "Ada" with no trailing space.
    /// </summary>
    public static AuthenticatedAsArgs WithName(this AuthenticatedAsArgs This, string? FirstName, string? LastName) {
        string value = new[] {
            FirstName,
            LastName
        }.WhereIsNotBlank().JoinSpace();
        return This with { FullName = value };
    }

    public static AuthenticatedAsArgs WithShard(this AuthenticatedAsArgs This, object? Value) => This with { Shard = Value };

    public static AuthenticatedAsArgs WithScope(this AuthenticatedAsArgs This, object? Value) => This with { Scope = Value };

    public static AuthenticatedAsArgs WithAccessToken(this AuthenticatedAsArgs This, object? Value)
        => This with { AccessToken = Value };

    public static AuthenticatedAsArgs WithRefreshToken(this AuthenticatedAsArgs This, object? Value)
        => This with { RefreshToken = Value };

    /// <summary>
    /// A non-null value becomes a mask, so the token is never written to the log; null stays null,
    /// so its line is left out.
    /// </summary>
    private static object? Redact(object? Value) => Value is null ? null : "***";

    /// <summary>
    /// Builds the args from an empty record and keeps each line that has at least one non-null
    /// value. That line's values are appended in order, so the placeholders match; if only Email is
    /// set, the User line is kept with Email and a null Name.
    /// </summary>
    public static void Authenticated(
        this ILogger? This, Func<AuthenticatedAsArgs, AuthenticatedAsArgs> GetInfo
    ) {
        AuthenticatedAsArgs defaultArgs = new();
        AuthenticatedAsArgs args = GetInfo(defaultArgs);
        (string Message, object?[])[] outputItems = [
            new("  Company:       {Company}", [
                args.Company
            ]),
            new("  User:          {Email} ({Name})", [
                args.Email,
                args.FullName
            ]),
            new("  Shard:         {Shard}", [
                args.Shard
            ]),
            new("  Scope:         {Scope}", [
                args.Scope
            ]),
            new("  Access Token:  {AccessToken}", [
                Redact(args.AccessToken)
            ]),
            new("  Refresh Token: {RefreshToken}", [
                Redact(args.RefreshToken)
            ])
        ];
        string message = "";
        List<object?> parameters = [];
        List<string> lines = [];
        foreach ((string line, object?[] items) in outputItems) {
            if (items.WhereIsNotNull().Any()) {
                lines.Add(line);
                parameters.AddRange(items);
            }
        }

        // A leading empty entry makes the joined message start with a newline, so the block begins
        // on its own line.
        if (lines.Any()) {
            lines.AddFirst("");
        }

        message = lines.Join("\n");
        // With a null logger nothing is written, but GetInfo has still run.
        This?.Information(message, parameters.ToArray());
    }
}
