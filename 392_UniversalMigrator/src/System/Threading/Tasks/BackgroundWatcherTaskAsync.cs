using System.Diagnostics;

namespace System.Threading.Tasks
{
    /// <summary>
    /// Reports on a running job in the background: calls <see cref="Action"/> with the time since
    /// <see cref="Start"/> after every <see cref="Delay"/>, until the started watcher is disposed.
    /// </summary>
    public record BackgroundWatcherTaskAsync : DisplayRecord
    {
        public required Action<TimeSpan> Action { get; init; }

        public TimeSpan Delay { get; init; } = TimeSpans.OneMinute * 10;

        public IDisposable Start()
        {
            var Source = SafeCancellationTokenSources.CreateLinkedTokenSource();
            var Token = Source.Token;
            var Watch = Stopwatch.StartNew();

            _ = Task.Run(async () =>
            {
                while (Token.ShouldContinue())
                {
                    await SafeDelay.DelayAsync(Delay, Token).DefaultAwait();

                    if (Token.ShouldContinue())
                    {
                        Action(Watch.Elapsed);
                    }
                }
            });

            return Source;
        }
    }
}
