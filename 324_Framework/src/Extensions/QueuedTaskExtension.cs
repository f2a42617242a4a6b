/*
 * Background extension that processes queued items one at a time from an unbounded channel.
 * Callers queue an item and get back a task that completes, faults or is cancelled along with that
 * item's processing; the generic and object-based subclasses differ only in whether an input is
 * passed. The one background loop reads items, runs ProcessItemAsync and sets each completion,
 * while StopAsync closes the writer and cancels whatever was never read.
 */
using System.Threading.Channels;
using Framework.Extensions;

namespace Framework.Extensions;

public abstract class QueuedTaskExtension<T> : QueuedTaskExtensionBase<T>
{
    public Task<Task> QueueAsync(T Input, CancellationToken Token = default)
        => QueueInternalAsync(Input, Token);
}

public abstract class QueuedTaskExtension : QueuedTaskExtensionBase<object?>
{
    public Task<Task> QueueAsync(CancellationToken Token = default)
        => QueueInternalAsync(null, Token);
}

public abstract class QueuedTaskExtensionBase<T> : BackgroundTaskExtension
{
    protected abstract Task ProcessItemAsync(T? Item, CancellationToken Token);

    protected ChannelReader<QueuedTaskExtensionItem> Reader { get; }
    protected ChannelWriter<QueuedTaskExtensionItem> Writer { get; }

    protected QueuedTaskExtensionBase()
    {
        var Channel = CreateChannel();
        Reader = Channel.Reader;
        Writer = Channel.Writer;
    }

    /// <summary>
    /// SingleReader matches the one background loop, while any number of callers may write;
    /// continuations of waiting readers aren't run inline.
    /// </summary>
    protected virtual Channel<QueuedTaskExtensionItem> CreateChannel()
        => System.Threading.Channels.Channel.CreateUnbounded<QueuedTaskExtensionItem>(new()
        {
            SingleReader = true,
            AllowSynchronousContinuations = false,
            SingleWriter = false,
        });

    /// <summary>
    /// The outer task finishes once the item is in the channel, and the inner task tracks its
    /// processing; writing after StopAsync has completed the writer throws.
    /// </summary>
    protected async Task<Task> QueueInternalAsync(T? Input, CancellationToken Token = default)
    {
        var Item = new QueuedTaskExtensionItem
        {
            Item = Input,
            Completion = TaskCompletionSources.Create(),
        };

        await Writer.WriteAsync(Item, Token);
        return Item.Completion.Task;
    }

    /// <summary>
    /// Completing the writer first stops new items; any items left unread once the base stop has
    /// run are cancelled so their completions finish.
    /// </summary>
    protected override async Task StopAsync()
    {
        Writer.TryComplete();
        await base.StopAsync();
        while (Reader.TryRead(out var Remaining))
            Remaining.Completion.TrySetCanceled();
    }

    public bool IsBusy { get; private set; }

    protected override async Task BackgroundTaskAsync(CancellationToken Token)
    {
        // ReadAllAsync gets no token, so the token reaches this loop only through
        // WithGracefulCancellation; it is also passed to ProcessItemAsync.
        await foreach (var Input in Reader.ReadAllAsync(default).WithGracefulCancellation(Token))
        {
            IsBusy = true;

            try
            {
                await ProcessItemAsync(Input.Item, Token);
                Input.Completion.SetResult();
            }
            catch (Exception E)
            {
                // Any exception, even one from cancellation, faults that caller's task instead of
                // ending the loop.
                Input.Completion.SetException(E);
            }

            IsBusy = false;
        }
    }

    protected record QueuedTaskExtensionItem
    {
        public required T? Item { get; init; }
        public required TaskCompletionSource Completion { get; init; }
    }
}
